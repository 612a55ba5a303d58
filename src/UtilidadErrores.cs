using System;
using System.Text;
using System.Text.Json;
using Grpc.Core;
using Valvidor.Errores;

namespace Valvidor.Excepciones;

public static class UtilidadErrores
{
  private const string TituloErrorPorDefecto = "Un error inesperado a ocurrido.";
  private const string MensajeUsuarioPorDefecto = "Un error inesperado a ocurrido.";

  public const string CodigoErrorPorDefecto = "GEN-0000";

  /// <summary>
  /// Fields come from the dictionary entry for the code. The documentation link anchor uses the
  /// requested code, not codigoErrorDiccionario.
  /// </summary>
  public static DetalleErrorDTO ObtenerDetalleError(string codigoError)
  {
    (string codigoErrorDiccionario, string titulo, string mensajeUsuario, string mensajeTecnico, StatusCode estadoCodigoGrpc) = DiccionarioErrores.ObtenerError(codigoError);

    // TraceId and Instance stay empty here; ObtenerError fills them per request.
    return new DetalleErrorDTO
    {
      CodigoError = codigoErrorDiccionario,
      CodigoEstadoGrpc = estadoCodigoGrpc,
      MensajeUsuario = mensajeUsuario,
      DescripcionTecnica = mensajeTecnico ?? "",
      Titulo = titulo,
      TraceId = string.Empty,
      Instance = string.Empty, // se obtiene desde el http contex
      _Links = new Dictionary<string, string>
      {
        { "documentacionRelacionada", $"https://errores.example/docs/errores#{codigoError}" }
      }
    };
  }

  /// <summary>
  /// A Valvidor exception is described by its code alone: title and messages are reread from the
  /// dictionary, not taken from the exception. Any other exception becomes GEN-0000 with status
  /// Unknown and an empty technical description, so its message stays out of the response.
  /// </summary>
  public static DetalleErrorDTO ObtenerDetalleExcepcion(Exception ex)
  {
    if (ex is ValvidorExcepcionBase valvidorEx)
    {
      var detalleError = ObtenerDetalleError(valvidorEx.CodigoError);

      if (valvidorEx.InnerException != null)
      {
        // Example: "X" with inner message "Y" becomes "X-- Inner Exception: Y".
        detalleError.DescripcionTecnica += "-- Inner Exception: " + valvidorEx.InnerException.Message;
      }

      return detalleError;
    }

    return new DetalleErrorDTO
    {
      CodigoError = CodigoErrorPorDefecto,
      CodigoEstadoGrpc = StatusCode.Unknown,
      MensajeUsuario = MensajeUsuarioPorDefecto,
      DescripcionTecnica = string.Empty,
      Titulo = TituloErrorPorDefecto,
      TraceId = string.Empty,
      Instance = string.Empty,
      _Links = new Dictionary<string, string>
      {
        { "documentacionRelacionada", $"https://errores.example/docs/errores#{CodigoErrorPorDefecto}" }
      }
    };
  }

  public static DetalleErrorDTO ObtenerError(Exception ex, string traceId, string instance)
  {
    var detalle = ObtenerDetalleExcepcion(ex);
    detalle.TraceId = traceId;
    detalle.Instance = instance;
    return detalle;
  }

  /// <summary>
  /// Crea una excepción cliente gRPC.
  /// </summary>
  public static RpcException CrearExcepcionRpc(
      string titulo,
      string codigoError,
      string mensajeUsuario,
      string? detalleTecnico,
      string traceId,
      StatusCode codigoEstadoGrpc,
      Exception ex)
  {
    // The inner message is kept only for Valvidor exceptions; any other ex adds nothing to the
    // details.
    var innerExceptionMessage = ex is ValvidorExcepcionBase ? ex.InnerException?.Message ?? "" : "";

    var grpcDetails = new DetalleError
    {
      Titulo = titulo,
      CodigoError = codigoError,
      MensajeUsuario = mensajeUsuario,
      MensajeTecnico = detalleTecnico ?? "",
      TraceId = traceId,
      InnerExceptionMessage = innerExceptionMessage
    };

    var serializedDetails = JsonSerializer.Serialize(grpcDetails);
    // Keys ending in "-bin" are binary gRPC metadata; the middleware reads the details back from
    // this same key.
    var trailers = new Metadata
    {
      { "error-details-bin", Encoding.UTF8.GetBytes(serializedDetails) }
    };

    // The status detail holds the code, trace id, technical detail and inner message on separate
    // lines.
    return new RpcException(
        new Status(codigoEstadoGrpc, $"CodigoError{codigoError}\nTraceId={traceId}\n{detalleTecnico}\n{innerExceptionMessage}"),
        trailers
    );
  }
}
