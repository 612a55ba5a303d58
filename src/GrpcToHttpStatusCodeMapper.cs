using Grpc.Core;

namespace Valvidor.Excepciones;

/// <summary>
/// Several gRPC codes share one HTTP code, so the HTTP status alone cannot recover the original
/// gRPC code.
/// </summary>
public class GrpcToHttpStatusCodeMapper
{
  /// <summary>
  /// Example: FailedPrecondition gives 412 and Cancelled gives 408. AlreadyExists and Aborted both
  /// give 409, and Internal, Unknown and DataLoss all give 500.
  /// </summary>
  public static System.Net.HttpStatusCode Map(StatusCode grpcStatusCode)
  {
    // Any value not listed, such as an integer cast to StatusCode, falls to the default arm and
    // becomes 500.
    return grpcStatusCode switch
    {
      // 1. EXITOSOS (Lo más común primero)
      StatusCode.OK => System.Net.HttpStatusCode.OK, // 200

      // 2. ERRORES DE NEGOCIO (Errores esperados de reglas de negocio)
      StatusCode.InvalidArgument => System.Net.HttpStatusCode.BadRequest,         // 400 - Parámetros inválidos
      StatusCode.FailedPrecondition => System.Net.HttpStatusCode.PreconditionFailed, // 412 - Violación de pre-condiciones de negocio

      // 3. ERRORES DE RECURSOS Y ACCESO
      StatusCode.NotFound => System.Net.HttpStatusCode.NotFound,                    // 404 - Recurso no encontrado
      StatusCode.AlreadyExists => System.Net.HttpStatusCode.Conflict,               // 409 - Ya existe (misma semántica que ABORTED)
      StatusCode.Aborted => System.Net.HttpStatusCode.Conflict,                     // 409 - Conflicto, operación abortada
      StatusCode.PermissionDenied => System.Net.HttpStatusCode.Forbidden,           // 403 - Sin permisos
      StatusCode.Unauthenticated => System.Net.HttpStatusCode.Unauthorized,         // 401 - No autenticado

      // 4. LÍMITES Y ESTADOS
      StatusCode.ResourceExhausted => System.Net.HttpStatusCode.TooManyRequests,    // 429 - Cuota excedida
      StatusCode.OutOfRange => System.Net.HttpStatusCode.BadRequest,                // 400 - Rango inválido (fechas, índices)

      // 5. ERRORES DE INFRAESTRUCTURA/SERVICIOS
      StatusCode.Internal => System.Net.HttpStatusCode.InternalServerError,         // 500 - Error interno
      StatusCode.Unknown => System.Net.HttpStatusCode.InternalServerError,          // 500 - Error desconocido
      StatusCode.Unimplemented => System.Net.HttpStatusCode.NotImplemented,         // 501 - No implementado

      // 6. ESTADOS TEMPORALES (donde se pierde información)
      StatusCode.Unavailable => System.Net.HttpStatusCode.ServiceUnavailable,       // 503 - Servicio no disponible
      StatusCode.DeadlineExceeded => System.Net.HttpStatusCode.GatewayTimeout,      // 504 - Timeout
      StatusCode.Cancelled => System.Net.HttpStatusCode.RequestTimeout,             // 408 - Cancelado

      // 7. DATAERRORES (tratamiento especial)
      StatusCode.DataLoss => System.Net.HttpStatusCode.InternalServerError,         // 500 - Pérdida de datos
      
      _ => System.Net.HttpStatusCode.InternalServerError
    };
  }
}
