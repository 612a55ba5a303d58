/*
 * Adds GlobalExceptionHandlingMiddleware to the pipeline; it only catches exceptions from
 * components registered after this call.
 */
using Microsoft.AspNetCore.Builder;

namespace Valvidor.Excepciones.Middleware;

public static class ApplicationBuilderExtensions
{
  public static IApplicationBuilder UseManejadorGlobalDeExcepciones(this IApplicationBuilder app)
  {
    return app.UseMiddleware<GlobalExceptionHandlingMiddleware>();
  }
}
