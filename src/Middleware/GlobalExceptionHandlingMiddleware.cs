using System.Diagnostics;
using System.Text;
using System.Text.Json;
using Grpc.Core;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Valvidor.Errores;

namespace Valvidor.Excepciones.Middleware;

/// <summary>
/// An RpcException or any other exception is turned into a response and not rethrown.
/// </summary>
public class GlobalExceptionHandlingMiddleware
{
  private readonly RequestDelegate _next;
  private readonly ILogger<GlobalExceptionHandlingMiddleware> _logger;

  public GlobalExceptionHandlingMiddleware(RequestDelegate next, ILogger<GlobalExceptionHandlingMiddleware> logger)
  {
    _next = next;
    _logger = logger;
  }

  public async Task InvokeAsync(HttpContext context)
  {
    // Without an ambient activity, a new one is started so that a trace id exists for the header,
    // the logs and the event; that one is stopped when the request ends.
    var activityIniciada = Activity.Current == null;
    var activity = Activity.Current ?? new Activity("GlobalExceptionActivity").Start();

    try
    {
      await _next(context);
    }
    catch (RpcException rpcEx)
    {
      // This catch has to stay before the general one, because RpcException is itself an Exception
      // and the compiler rejects the reverse order.
      await HandleRpcExceptionAsync(context, rpcEx, activity);
    }
    catch (Exception ex)
    {
      await HandleExceptionAsync(context, ex, activity);
    }
    finally
    {
      if (activityIniciada)
      {
        activity.Stop();
      }
    }

  }

  private Task HandleExceptionAsync(HttpContext context, Exception ex, Activity activity)
  {
    string traceId = activity.TraceId.ToString();
    DetalleErrorDTO error = UtilidadErrores.ObtenerError(ex, traceId, context.Request.Path);
    context.Response.Headers["X-Error-Code"] = error.CodigoError;
    // Without a current activity, a W3C traceparent is built with a zero parent id and the sampled
    // flag, e.g. "00-<trace id>-0000000000000000-01".
    context.Response.Headers["Traceparent"] = Activity.Current?.Id ?? $"00-{traceId}-0000000000000000-01";

    context.Response.StatusCode = (int)GrpcToHttpStatusCodeMapper.Map(error.CodigoEstadoGrpc);
    context.Response.ContentType = "application/json";

    // Only Internal and Unknown count as uncontrolled. Non-Valvidor exceptions map to Unknown, so
    // they are always logged as errors with the exception.
    bool isControlledFlow = error.CodigoEstadoGrpc != StatusCode.Internal && error.CodigoEstadoGrpc != StatusCode.Unknown;

    if (isControlledFlow)
    {
      _logger.LogWarning("{Mensaje}. Excepcion Manejada con TraceId={TraceId}", ex.Message, traceId);
    }
    else
    {
      _logger.LogError(ex, "Excepcion no Manejada. TraceId={TraceId}", traceId);
    }

    var eventName = isControlledFlow ? "HandledException" : "UnhandledException";
    var exceptionEvent = new ActivityTagsCollection
{
    { "exception.type", ex.GetType().Name },
    { "exception.message", ex.Message },
    { "exception.stacktrace", ex.StackTrace ?? "" }
};

    activity.AddEvent(new ActivityEvent(eventName, tags: exceptionEvent));

    // The body is serialized with camelCase property names.
    var jsonResult = JsonSerializer.Serialize(DetalleErrorToArdalisResultMapper.Map(error), new JsonSerializerOptions
    {
      PropertyNamingPolicy = JsonNamingPolicy.CamelCase
    });
    return context.Response.WriteAsync(jsonResult);
  }


  private async Task HandleRpcExceptionAsync(HttpContext context, RpcException rpcEx, Activity activity)
  {
    // GetValueBytes gives null when the trailer is absent.
    var trailers = rpcEx.Trailers.GetValueBytes("error-details-bin");
    string? serializedDetails = trailers != null ? Encoding.UTF8.GetString(trailers) : null;

    if (!string.IsNullOrEmpty(serializedDetails))
    {
      try
      {
        var grpcDetails = JsonSerializer.Deserialize<DetalleError>(serializedDetails);
        // A JSON literal null deserializes to null and throws ArgumentNullException, which the
        // JsonException catch below does not handle.
        ArgumentNullException.ThrowIfNull(grpcDetails, nameof(grpcDetails));

        await HandleExceptionAsync(context, new ValvidorExcepcionBase(grpcDetails.Titulo, grpcDetails.CodigoError, grpcDetails.MensajeUsuario, grpcDetails.MensajeTecnico, rpcEx.StatusCode, rpcEx), activity);

      }
      catch (JsonException)
      {
        // On malformed JSON this warning is logged and the RpcException itself is answered, as
        // GEN-0000.
        _logger.LogWarning("Failed to parse gRPC error details.");
        await HandleExceptionAsync(context, rpcEx, activity);
      }
    }
    else
    {
      // Without details, the RPC message serves as both title and user message. The code falls
      // back to GEN-0000, and the original gRPC status is kept.
      await HandleExceptionAsync(context, new ValvidorExcepcionBase(rpcEx.Message, UtilidadErrores.CodigoErrorPorDefecto, rpcEx.Message, rpcEx.StackTrace, rpcEx.StatusCode, rpcEx), activity);
    }
  }

}
