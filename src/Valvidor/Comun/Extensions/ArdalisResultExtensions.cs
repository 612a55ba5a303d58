/*
 * Turns an Ardalis Result into an ASP.NET Core IActionResult through the given controller. The
 * HTTP status comes from the result's status, and its errors or validation errors are rewrapped in
 * a fresh Result used as the response body. One overload projects the success value with a caller
 * function, and the other returns the value as is.
 */
using System;
using System.Linq;
using Ardalis.Result;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Valvidor.Comun.Extensions {
    public static class ArdalisResultExtensions {
        /// <summary>
        /// Convierte un Result<TSource> de ArdalisResult a un IActionResult de ASP.NET Core.
        /// Si el resultado es exitoso, convierte el valor del resultado a un tipo de destino utilizando la función proporcionada.
        /// Si el resultado no es exitoso, devuelve un IActionResult correspondiente al estado del resultado.
        /// </summary>
        public static IActionResult ToActionResult<TSource, TDestination>(this Result<TSource> result, ControllerBase controller, Func<TSource, TDestination> func) {
            // Mapping: Ok 200, NotFound 404, Unauthorized 401 with no body, Forbidden 403, Invalid
            // 400, Error 500 keeping the correlation id, Conflict 409, CriticalError 500,
            // Unavailable 503, NoContent 204, and any other status 500 with fixed text. In the Ok
            // arm, func receives the value through Ardalis's implicit conversion from
            // Result<TSource> to TSource. Example: NotFound with errors ["missing"] gives 404
            // whose body is a NotFound Result<TDestination> carrying "missing"; with no errors the
            // body carries none.
            return result.Status switch {
                ResultStatus.Ok => controller.Ok(Result<TDestination>.Success(func.Invoke(result))),
                ResultStatus.NotFound => !result.Errors.Any() ? controller.NotFound(Result<TDestination>.NotFound()) : controller.NotFound(Result<TDestination>.NotFound([.. result.Errors])),
                ResultStatus.Unauthorized => !result.Errors.Any() ? controller.Unauthorized() : controller.Unauthorized(),
                ResultStatus.Forbidden => !result.Errors.Any() ? controller.StatusCode(StatusCodes.Status403Forbidden, Result<TDestination>.Forbidden()) : controller.StatusCode(StatusCodes.Status403Forbidden, Result<TDestination>.Forbidden([.. result.Errors])),
                ResultStatus.Invalid => controller.BadRequest(Result<TDestination>.Invalid(result.ValidationErrors)),
                ResultStatus.Error => controller.StatusCode(StatusCodes.Status500InternalServerError, Result<TDestination>.Error(new ErrorList([.. result.Errors], result.CorrelationId))),
                ResultStatus.Conflict => !result.Errors.Any() ? controller.Conflict(Result<TDestination>.Conflict()) : controller.Conflict(Result<TDestination>.Conflict([.. result.Errors])),
                ResultStatus.CriticalError => controller.StatusCode(StatusCodes.Status500InternalServerError, Result<TDestination>.CriticalError([.. result.Errors])),
                ResultStatus.Unavailable => controller.StatusCode(StatusCodes.Status503ServiceUnavailable, Result<TDestination>.Unavailable([.. result.Errors])),
                ResultStatus.NoContent => controller.NoContent(),
                _ => controller.StatusCode(StatusCodes.Status500InternalServerError, "Unsupported Error."),
            };
        }

        /// <summary>
        /// Uses the same status table as the projecting overload. Its success body rewraps
        /// result.Value as Result&lt;TSource&gt;, and its failure bodies are non-generic Result
        /// instances with no value type.
        /// </summary>
        public static IActionResult ToActionResult<TSource>(this Result<TSource> result, ControllerBase controller) {
            // CriticalError and Unavailable copy the errors without an emptiness check, so an
            // empty error list yields a body with no messages rather than a different branch.
            return result.Status switch {
                ResultStatus.Ok => controller.Ok(Result<TSource>.Success(result.Value)),
                ResultStatus.NotFound => result.Errors.Any() ? controller.NotFound(Result.NotFound([.. result.Errors])) : controller.NotFound(Result.NotFound()),
                ResultStatus.Unauthorized => !result.Errors.Any() ? controller.Unauthorized() : controller.Unauthorized(),
                ResultStatus.Forbidden => !result.Errors.Any() ? controller.StatusCode(StatusCodes.Status403Forbidden, Result.Forbidden()) : controller.StatusCode(StatusCodes.Status403Forbidden, Result.Forbidden([.. result.Errors])),
                ResultStatus.Invalid => controller.BadRequest(Result.Invalid(result.ValidationErrors)),
                ResultStatus.Error => controller.StatusCode(StatusCodes.Status500InternalServerError, Result.Error(new ErrorList([.. result.Errors], result.CorrelationId))),
                ResultStatus.Conflict => result.Errors.Any() ? controller.Conflict(Result.Conflict([.. result.Errors])) : controller.Conflict(Result.Conflict()),
                ResultStatus.CriticalError => controller.StatusCode(StatusCodes.Status500InternalServerError, Result.CriticalError([.. result.Errors])),
                ResultStatus.Unavailable => controller.StatusCode(StatusCodes.Status503ServiceUnavailable, Result.Unavailable([.. result.Errors])),
                ResultStatus.NoContent => controller.NoContent(),
                _ => controller.StatusCode(StatusCodes.Status500InternalServerError, "Unsupported Error."),
            };
        }
    }
}
