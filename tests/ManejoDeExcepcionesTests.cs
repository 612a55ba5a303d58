/*
 * Integration tests that run the exception handling in real ASP.NET Core pipelines on TestServer.
 * CrearEjemplo rebuilds the example app with its gRPC client calling back into the same in-memory
 * server, so one HTTP request passes through the controller, the interceptor and the middleware.
 * Lanzar builds a bare pipeline whose only endpoint throws a given exception. It returns the
 * response together with the bytes written to a slowed response body.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using Ejemplo;
using Ejemplo.Controllers;
using Ejemplo.Servicios;
using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Valvidor.Errores;
using Valvidor.Excepciones;
using Valvidor.Excepciones.Middleware;

namespace Valvidor.Excepciones.Tests;

/// <summary>
/// Jobs 1, 2, 3 and 9: the middlewares and the interceptor in a real pipeline.
/// </summary>
public class ManejoDeExcepcionesTests
{
  // The example's Program.cs on a TestServer, with its gRPC client pointed at that same server.
  private static async Task<WebApplication> CrearEjemplo()
  {
    var builder = WebApplication.CreateBuilder();
    builder.WebHost.UseTestServer();
    builder.Services.AddControllers().AddApplicationPart(typeof(EcoController).Assembly);
    builder.Services.AddGrpc(opciones => opciones.Interceptors.Add<GrpcExcepcionInterceptor>());
    // Declared before the handler factory but assigned after StartAsync. This works because the
    // factory only runs when the client is first created during a request, when the server already
    // exists.
    TestServer? servidor = null;
    builder.Services.AddGrpcClient<Eco.EcoClient>(opciones => opciones.Address = new Uri("http://localhost"))
      .ConfigurePrimaryHttpMessageHandler(() => servidor!.CreateHandler());

    var app = builder.Build();
    app.UseManejadorGlobalDeExcepciones();
    app.MapControllers();
    app.MapGrpcService<ServicioEco>();
    await app.StartAsync();
    servidor = app.GetTestServer();
    return app;
  }

  private static async Task<(HttpResponseMessage respuesta, string cuerpo)> Lanzar(Exception ex, bool middlewareAnterior = false)
  {
    var builder = WebApplication.CreateBuilder();
    builder.WebHost.UseTestServer();
    // Disposing the app also stops its server, which happens after the body bytes have been copied
    // out.
    await using var app = builder.Build();
    // El cuerpo va a un flujo lento, como en una red real: una escritura sin await no llega a él.
    var cuerpo = new CuerpoLento();
    // Replaces the response body before the middleware under test runs, so every byte it writes
    // lands in cuerpo. The caller therefore reads the body from cuerpo, not through the client.
    app.Use(async (contexto, siguiente) => { contexto.Response.Body = cuerpo; await siguiente(); });
    if (middlewareAnterior)
    {
      // Registered by type with UseMiddleware, not through UseManejadorGlobalDeExcepciones.
      app.UseMiddleware<Valvidor.Excepciones.Middelware.GlobalExceptionHandlingMiddleware>();
    }
    else
    {
      app.UseManejadorGlobalDeExcepciones();
    }
    // The endpoint for every path; it throws at once, so the exception reaches the middleware
    // registered above.
    app.Run(_ => throw ex);
    await app.StartAsync();
    var respuesta = await app.GetTestClient().GetAsync("/ruta");
    // The status and headers come from the client's response, while the body text comes from the
    // slowed stream.
    return (respuesta, Encoding.UTF8.GetString(cuerpo.ToArray()));
  }

  private sealed class CuerpoLento : MemoryStream
  {
    /// <summary>
    /// Every write through this overload waits 100 ms before it reaches the MemoryStream.
    /// </summary>
    public override async ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default)
    {
      await Task.Delay(100, cancellationToken);
      await base.WriteAsync(buffer, cancellationToken);
    }
  }

  [Theory]
  [InlineData("123", HttpStatusCode.OK, null)]           // éxito: Result<string> del valor
  [InlineData("", HttpStatusCode.BadRequest, "VAL-1100")] // camino directo del middleware
  [InlineData("abc", HttpStatusCode.BadRequest, "VAL-1106")] // interceptor → trailer → camino RPC del middleware
  public async Task Ejemplo_RespondeCadaCaminoConSuEstadoYCodigo(string valor, HttpStatusCode estado, string? codigoError)
  {
    await using var app = await CrearEjemplo();

    // An empty valor sends "/eco?valor=", which binds as blank and fails the controller's own
    // check. "abc" passes that check and fails in ServicioEco.
    var respuesta = await app.GetTestClient().GetAsync($"/eco?valor={valor}");
    using var cuerpo = JsonDocument.Parse(await respuesta.Content.ReadAsStringAsync());

    Assert.Equal(estado, respuesta.StatusCode);
    if (codigoError == null)
    {
      // A success body is the serialized Result, and its value property holds the echoed string.
      Assert.Equal(valor, cuerpo.RootElement.GetProperty("value").GetString());
      return;
    }
    Assert.Equal(codigoError, respuesta.Headers.GetValues("X-Error-Code").Single());
    // The response must carry a W3C traceparent header, whose version field is 00.
    Assert.StartsWith("00-", respuesta.Headers.GetValues("Traceparent").Single());
    // Both error paths return an invalid Result. The code and the catalog's user message sit in
    // its first validation error.
    var error = cuerpo.RootElement.GetProperty("validationErrors")[0];
    Assert.Equal(codigoError, error.GetProperty("errorCode").GetString());
    Assert.Equal(DiccionarioErrores.ObtenerError(codigoError).mensajeUsuario, error.GetProperty("errorMessage").GetString());
  }

  [Fact]
  public async Task Middleware_OtraExcepcion_Responde500GenericoSinRelanzarNiMostrarElMensaje()
  {
    var (respuesta, cuerpo) = await Lanzar(new InvalidOperationException("detalle interno"));

    Assert.Equal(HttpStatusCode.InternalServerError, respuesta.StatusCode);
    Assert.Equal(UtilidadErrores.CodigoErrorPorDefecto, respuesta.Headers.GetValues("X-Error-Code").Single());
    // The body carries only the catalog's generic user message under errors, and the exception's
    // own message must not appear anywhere.
    Assert.Contains("\"errors\":[\"Un error inesperado a ocurrido.\"]", cuerpo);
    Assert.DoesNotContain("detalle interno", cuerpo);
  }

  // Con los detalles en el trailer, sin trailer y con uno que no es JSON; sin trailer también en el
  // middleware anterior.
  public static TheoryData<RpcException, string, bool> ExcepcionesRpc => new()
  {
    { UtilidadErrores.CrearExcepcionRpc("t", "VAL-1104", "u", "tec", "traza", StatusCode.InvalidArgument, new Exception()), "VAL-1104", false },
    { new RpcException(new Status(StatusCode.NotFound, "remoto")), UtilidadErrores.CodigoErrorPorDefecto, false },
    { new RpcException(new Status(StatusCode.NotFound, "remoto"), new Metadata { { "error-details-bin", "{no json"u8.ToArray() } }), UtilidadErrores.CodigoErrorPorDefecto, false },
    { new RpcException(new Status(StatusCode.NotFound, "remoto")), UtilidadErrores.CodigoErrorPorDefecto, true },
  };

  [Theory]
  [MemberData(nameof(ExcepcionesRpc))]
  public async Task Middleware_Rpc_RespondeElDetalleDelTrailerOGenerico(RpcException ex, string codigoError, bool middlewareAnterior)
  {
    // A trailer with details yields its own code (VAL-1104). A missing trailer, or one that is not
    // JSON, falls back to the default code, and the body still shows the matching catalog user
    // message.
    var (respuesta, cuerpo) = await Lanzar(ex, middlewareAnterior);

    Assert.Equal(codigoError, respuesta.Headers.GetValues("X-Error-Code").Single());
    Assert.Contains(DiccionarioErrores.ObtenerError(codigoError).mensajeUsuario, cuerpo);
  }

  [Fact]
  public async Task Interceptor_OtraExcepcion_DaInternalConGenericoEnElTrailer()
  {
    // Calls the unary handler directly with a null context. The continuation throws a plain
    // exception, which must come out as an RpcException.
    var ex = await Assert.ThrowsAsync<RpcException>(() => new GrpcExcepcionInterceptor().UnaryServerHandler<string, string>(
      "x", null!, (_, _) => throw new InvalidOperationException("detalle interno")));

    Assert.Equal(StatusCode.Internal, ex.StatusCode);
    // The trailer for an exception that is not a Valvidor type carries the default code and no
    // technical message.
    var detalle = JsonSerializer.Deserialize<DetalleError>(ex.Trailers.GetValueBytes("error-details-bin")!)!;
    Assert.Equal(UtilidadErrores.CodigoErrorPorDefecto, detalle.CodigoError);
    Assert.Equal("", detalle.MensajeTecnico);
  }

  [Fact]
  public async Task MiddlewareAnterior_RegistradoAMano_RespondeDirectoYRpcConElEstadoDelCodigo()
  {
    var directa = await Lanzar(new ExcepcionRegexValueObject(ExcepcionRegexValueObjecEnum.ElMinimoCaracteresEsMenorIgualCero), middlewareAnterior: true);
    var rpc = await Lanzar(UtilidadErrores.CrearExcepcionRpc("t", "VAL-1104", "u", "tec", "traza", StatusCode.InvalidArgument, new Exception()), middlewareAnterior: true);

    // The direct exception's code, VAL-1102, has Internal in the catalog, so it gives 500. The RPC
    // case was built with InvalidArgument and gives 400.
    Assert.Equal(HttpStatusCode.InternalServerError, directa.respuesta.StatusCode);
    Assert.Equal("VAL-1102", directa.respuesta.Headers.GetValues("X-Error-Code").Single());
    // This middleware writes the detail with PascalCase property names, unlike the camelCase
    // Result bodies checked in the other tests.
    Assert.Contains("\"CodigoError\":\"VAL-1102\"", directa.cuerpo);
    Assert.Equal(HttpStatusCode.BadRequest, rpc.respuesta.StatusCode);
    Assert.Equal("VAL-1104", rpc.respuesta.Headers.GetValues("X-Error-Code").Single());
  }
}
