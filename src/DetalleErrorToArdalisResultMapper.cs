/*
 * Turns an error DTO into an Ardalis Result, choosing the kind by its gRPC status. OK becomes
 * success, and InvalidArgument and OutOfRange become validation failures. NotFound,
 * Unauthenticated, PermissionDenied, AlreadyExists and Aborted map to matching statuses. Every
 * other status becomes a generic error carrying the user message and trace id.
 */
using Ardalis.Result;
using Grpc.Core;

namespace Valvidor.Excepciones {
    public static class DetalleErrorToArdalisResultMapper {
        /// <summary>
        /// MensajeUsuario reaches every non-success result. DescripcionTecnica and CodigoError are
        /// read only in the two validation arms, and TraceId only as the error list's correlation
        /// id. Titulo, Instance and _Links are not read here.
        /// </summary>
        public static Result Map(DetalleErrorDTO dto) {
            // Example: DeadlineExceeded with message "Timeout" gives an Error result holding that
            // one message, with the DTO's trace id as correlation id. A status not listed falls to
            // the same Error shape through the discard arm.
            return dto.CodigoEstadoGrpc switch {
                StatusCode.OK => Result.Success(),
                StatusCode.Cancelled => Result.Error(new ErrorList([dto.MensajeUsuario], dto.TraceId)),
                StatusCode.InvalidArgument => Result.Invalid(new ValidationError {
                    Identifier = dto.DescripcionTecnica,
                    ErrorMessage = dto.MensajeUsuario,
                    ErrorCode = dto.CodigoError,
                    Severity = ValidationSeverity.Error
                }),
                StatusCode.NotFound => Result.NotFound(dto.MensajeUsuario),
                StatusCode.Unauthenticated => Result.Unauthorized(dto.MensajeUsuario),
                StatusCode.PermissionDenied => Result.Forbidden(dto.MensajeUsuario),
                StatusCode.AlreadyExists => Result.Conflict(dto.MensajeUsuario),
                StatusCode.Unknown => Result.Error(new ErrorList([dto.MensajeUsuario], dto.TraceId)),
                StatusCode.DeadlineExceeded => Result.Error(new ErrorList([dto.MensajeUsuario], dto.TraceId)),
                StatusCode.Aborted => Result.Conflict(dto.MensajeUsuario),
                StatusCode.ResourceExhausted => Result.Error(new ErrorList([dto.MensajeUsuario], dto.TraceId)),
                StatusCode.FailedPrecondition => Result.Error(new ErrorList([dto.MensajeUsuario], dto.TraceId)),
                StatusCode.OutOfRange => Result.Invalid(new ValidationError {
                    Identifier = dto.DescripcionTecnica,
                    ErrorMessage = dto.MensajeUsuario,
                    ErrorCode = dto.CodigoError,
                    Severity = ValidationSeverity.Error
                }),
                StatusCode.Unimplemented => Result.Error(new ErrorList([dto.MensajeUsuario], dto.TraceId)),
                StatusCode.Internal => Result.Error(new ErrorList([dto.MensajeUsuario], dto.TraceId)),
                StatusCode.Unavailable => Result.Error(new ErrorList([dto.MensajeUsuario], dto.TraceId)),
                StatusCode.DataLoss => Result.Error(new ErrorList([dto.MensajeUsuario], dto.TraceId)),
                _ => Result.Error(new ErrorList([dto.MensajeUsuario], dto.TraceId)),
            };
        }
    }
}
