/*
 * Catches exceptions thrown further down the request pipeline and turns them into a JSON error
 * response, logging each one and recording it on the current activity under its trace id.
 * InvokeAsync sends gRPC failures to HandleRpcExceptionAsync, which tries to rebuild a domain
 * exception from a JSON detail trailer. Every other failure goes straight to HandleExceptionAsync,
 * which writes the log entry, trace event, headers, status code and body.
 */
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;
using System;
using System.Text.Json;
using System.Diagnostics;
using System.Threading.Tasks;
using Grpc.Core;
using System.Text;
using Valvidor.Errores;

namespace Valvidor.Excepciones.Middelware;

public class GlobalExceptionHandlingMiddleware
{
    private readonly RequestDelegate _next;
    private readonly ILogger<GlobalExceptionHandlingMiddleware> _logger;

    public GlobalExceptionHandlingMiddleware(
       RequestDelegate next,
       ILogger<GlobalExceptionHandlingMiddleware> logger)
    {
        _next = next;
        _logger = logger;
    }
    public async Task InvokeAsync(HttpContext context)
    {
        // Without an ambient activity a new one is started, so a trace id always exists for the
        // log, the trace event and the headers; that one is stopped when the request ends.
        var activityIniciada = Activity.Current == null;
        var activity = Activity.Current ?? new Activity("GlobalExceptionActivity").Start();

        try
        {
            await _next(context);
            
        }
        catch (RpcException rpcEx)
        {
            // RpcException must be caught before the general catch, which would otherwise take it
            // too and skip reading the detail trailer.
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
        
        // One trace id is shared by the log entry, the activity event and the call to
        // ObtenerError, so all three can be correlated for one request.
        var traceId = activity.TraceId.ToString();

        _logger.LogError(ex, "Excepcion no Manejada. TraceId={TraceId}", traceId);

        activity.AddEvent(new ActivityEvent("UnhandledException", tags: new ActivityTagsCollection
        {
            { "exception.type", ex.GetType().Name },
            { "exception.message", ex.Message },
            { "exception.stacktrace", ex.StackTrace ?? "" }
        }));

        var respuesta = UtilidadErrores.ObtenerError(ex, traceId, context.Request.Path);             
        context.Response.Headers["X-Error-Code"] = respuesta.CodigoError;
        // When Activity.Current is unset, the header falls back to a string in traceparent format
        // built from the trace id.
        context.Response.Headers["Traceparent"] = Activity.Current?.Id ?? $"00-{traceId}-0000000000000000-01";
        var jsonRespuesta = JsonSerializer.Serialize(respuesta);
        // The status comes from the gRPC status of the details, as in the newer middleware.
        context.Response.StatusCode = (int)GrpcToHttpStatusCodeMapper.Map(respuesta.CodigoEstadoGrpc);
        context.Response.ContentType = "application/json";
        return context.Response.WriteAsync(jsonRespuesta);       

    }

    private Task HandleRpcExceptionAsync(HttpContext context, RpcException rpcEx, Activity activity)
    {
         var bytesDetalle = rpcEx.Trailers.GetValueBytes("error-details-bin");

        // The trailer bytes are read as UTF-8 JSON; a missing trailer leaves detalleError null,
        // which skips the parsing below.
        var detalleError = bytesDetalle != null ? Encoding.UTF8.GetString(bytesDetalle) : null;

        if (!string.IsNullOrEmpty(detalleError))
        {
            try
            {
                // Only JsonException is caught here; on malformed JSON a warning is logged and
                // control falls through to the plain handling below.
                var detail = JsonSerializer.Deserialize<DetalleError>(detalleError);

                // The rebuilt ValvidorExcepcionBase carries the detail's fields and the gRPC
                // status code, with rpcEx passed along with them.
                return HandleExceptionAsync(context, new ValvidorExcepcionBase(detail!.Titulo, detail.CodigoError, detail.MensajeUsuario, detail.MensajeTecnico, rpcEx.StatusCode, rpcEx), activity);
            }
            catch (JsonException)
            {
                _logger.LogWarning("Failed to parse gRPC error details.");

            }
        }
        // When the trailer is missing, empty or not valid JSON, the RpcException itself is answered
        // and logged, as GEN-0000.
        return HandleExceptionAsync(context, rpcEx, activity);
    }
}
