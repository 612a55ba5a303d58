/*
 * Table-driven tests for three mappers. DetalleErrorToArdalisResultMapper turns a DetalleErrorDTO
 * into a Result chosen by its gRPC status, GrpcToHttpStatusCodeMapper turns a gRPC status into an
 * HTTP status, and the ToActionResult extensions turn a Result into a controller's action result.
 * Each theory row is one input status and its expected output, including a status value outside
 * the StatusCode enum.
 */
using System.Net;
using Ardalis.Result;
using Grpc.Core;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Valvidor.Comun.Extensions;
using Valvidor.Excepciones;

namespace Valvidor.Excepciones.Tests;

/// <summary>
/// Jobs 6, 7 and 8: error details to Result, gRPC status to HTTP, Result to IActionResult.
/// </summary>
public class MapeadoresTests
{
  /// <summary>
  /// An empty controller, enough to supply the ControllerBase argument that ToActionResult takes.
  /// </summary>
  private class Controlador : ControllerBase;

  /// <summary>
  /// Every field holds a distinct marker, so the asserts can tell which field a mapped value came
  /// from. Only the status changes between rows.
  /// </summary>
  private static DetalleErrorDTO Detalle(StatusCode estado) => new()
  {
    DescripcionTecnica = "tecnica",
    Titulo = "titulo",
    CodigoError = "VAL-1106",
    MensajeUsuario = "usuario",
    TraceId = "traza",
    Instance = "/ruta",
    CodigoEstadoGrpc = estado,
    _Links = new Dictionary<string, string>()
  };

  [Theory]
  [InlineData(StatusCode.OK, ResultStatus.Ok)]
  [InlineData(StatusCode.InvalidArgument, ResultStatus.Invalid)]
  [InlineData(StatusCode.OutOfRange, ResultStatus.Invalid)]
  [InlineData(StatusCode.NotFound, ResultStatus.NotFound)]
  [InlineData(StatusCode.Unauthenticated, ResultStatus.Unauthorized)]
  [InlineData(StatusCode.PermissionDenied, ResultStatus.Forbidden)]
  [InlineData(StatusCode.AlreadyExists, ResultStatus.Conflict)]
  [InlineData(StatusCode.Aborted, ResultStatus.Conflict)]
  [InlineData(StatusCode.Unavailable, ResultStatus.Error)]
  [InlineData((StatusCode)99, ResultStatus.Error)]
  public void DetalleErrorToArdalisResultMapper_DaElResultadoDelEstadoGrpc(StatusCode estado, ResultStatus esperado)
  {
    // (StatusCode)99 is not a defined status, and the mapper answers Error instead of throwing.
    Assert.Equal(esperado, DetalleErrorToArdalisResultMapper.Map(Detalle(estado)).Status);
  }

  [Fact]
  public void DetalleErrorToArdalisResultMapper_InvalidoLlevaElCodigoYErrorLlevaLaTraza()
  {
    // An Invalid result holds exactly one validation error, built from DescripcionTecnica,
    // MensajeUsuario and CodigoError.
    var invalido = DetalleErrorToArdalisResultMapper.Map(Detalle(StatusCode.InvalidArgument)).ValidationErrors.Single();
    // Internal falls to the Error branch, which takes the TraceId as its correlation id and the
    // user message as its only error.
    var error = DetalleErrorToArdalisResultMapper.Map(Detalle(StatusCode.Internal));

    Assert.Equal(("tecnica", "usuario", "VAL-1106"), (invalido.Identifier, invalido.ErrorMessage, invalido.ErrorCode));
    Assert.Equal("traza", error.CorrelationId);
    Assert.Equal(["usuario"], error.Errors);
  }

  [Theory]
  [InlineData(StatusCode.OK, HttpStatusCode.OK)]
  [InlineData(StatusCode.InvalidArgument, HttpStatusCode.BadRequest)]
  [InlineData(StatusCode.FailedPrecondition, HttpStatusCode.PreconditionFailed)]
  [InlineData(StatusCode.NotFound, HttpStatusCode.NotFound)]
  [InlineData(StatusCode.AlreadyExists, HttpStatusCode.Conflict)]
  [InlineData(StatusCode.Aborted, HttpStatusCode.Conflict)]
  [InlineData(StatusCode.PermissionDenied, HttpStatusCode.Forbidden)]
  [InlineData(StatusCode.Unauthenticated, HttpStatusCode.Unauthorized)]
  [InlineData(StatusCode.ResourceExhausted, HttpStatusCode.TooManyRequests)]
  [InlineData(StatusCode.OutOfRange, HttpStatusCode.BadRequest)]
  [InlineData(StatusCode.Internal, HttpStatusCode.InternalServerError)]
  [InlineData(StatusCode.Unknown, HttpStatusCode.InternalServerError)]
  [InlineData(StatusCode.Unimplemented, HttpStatusCode.NotImplemented)]
  [InlineData(StatusCode.Unavailable, HttpStatusCode.ServiceUnavailable)]
  [InlineData(StatusCode.DeadlineExceeded, HttpStatusCode.GatewayTimeout)]
  [InlineData(StatusCode.Cancelled, HttpStatusCode.RequestTimeout)]
  [InlineData(StatusCode.DataLoss, HttpStatusCode.InternalServerError)]
  [InlineData((StatusCode)99, HttpStatusCode.InternalServerError)]
  public void GrpcToHttpStatusCodeMapper_DaElEstadoHttp(StatusCode estado, HttpStatusCode esperado)
  {
    // Several gRPC statuses share one HTTP status. InvalidArgument and OutOfRange give 400, while
    // Internal, Unknown, DataLoss and undefined values give 500.
    Assert.Equal(esperado, GrpcToHttpStatusCodeMapper.Map(estado));
  }

  [Theory]
  [InlineData(ResultStatus.Ok, 200)]
  [InlineData(ResultStatus.NotFound, 404)]
  [InlineData(ResultStatus.Unauthorized, 401)]
  [InlineData(ResultStatus.Forbidden, 403)]
  [InlineData(ResultStatus.Invalid, 400)]
  [InlineData(ResultStatus.Error, 500)]
  [InlineData(ResultStatus.Conflict, 409)]
  [InlineData(ResultStatus.CriticalError, 500)]
  [InlineData(ResultStatus.Unavailable, 503)]
  [InlineData(ResultStatus.NoContent, 204)]
  public void ToActionResult_AmbasSobrecargasRespondenElEstadoConElResultadoEnvuelto(ResultStatus estado, int codigoHttp)
  {
    // Builds one Result per status with the library's factories. The default arm covers NoContent,
    // the last row, and also catches any status added to the data without an arm here.
    Result<int> resultado = estado switch
    {
      ResultStatus.Ok => Result<int>.Success(7),
      ResultStatus.NotFound => Result<int>.NotFound("e"),
      ResultStatus.Unauthorized => Result<int>.Unauthorized(),
      ResultStatus.Forbidden => Result<int>.Forbidden("e"),
      ResultStatus.Invalid => Result<int>.Invalid(new ValidationError("e")),
      ResultStatus.Error => Result<int>.Error("e"),
      ResultStatus.Conflict => Result<int>.Conflict(),
      ResultStatus.CriticalError => Result<int>.CriticalError("e"),
      ResultStatus.Unavailable => Result<int>.Unavailable("e"),
      _ => Result<int>.NoContent(),
    };

    // Checks both overloads, one without a value mapper and one mapping the int to a string, and
    // expects the same status from each.
    foreach (var accion in new[] { resultado.ToActionResult(new Controlador()), resultado.ToActionResult(new Controlador(), v => v.ToString()) })
    {
      // Every returned action must implement IStatusCodeActionResult; if one does not, the cast
      // throws and the test fails.
      Assert.Equal(codigoHttp, ((IStatusCodeActionResult)accion).StatusCode);
      // Results without a body skip the check of the wrapped Result.
      if (accion is ObjectResult { Value: var cuerpo })
      {
        // The body is the Result itself. Reading it through IResult accepts either generic type,
        // and it must keep the original status and errors.
        var envuelto = Assert.IsAssignableFrom<IResult>(cuerpo);
        Assert.Equal(estado, envuelto.Status);
        Assert.Equal(resultado.Errors, envuelto.Errors);
      }
    }
  }
}
