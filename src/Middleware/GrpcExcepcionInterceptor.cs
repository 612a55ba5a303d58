/*
 * Wraps unary gRPC server handlers so that any exception leaves as an RpcException built by
 * UtilidadErrores.CrearExcepcionRpc, with the error details carried as JSON in the
 * error-details-bin trailer. Valvidor exceptions keep their code, messages and status. Anything
 * else, an RpcException included, becomes Internal. Streaming calls are not overridden.
 */
using System;
using System.Diagnostics;
using Grpc.Core;
using Grpc.Core.Interceptors;

namespace Valvidor.Excepciones.Middleware;

public class GrpcExcepcionInterceptor : Interceptor
{

  public override async Task<TResponse> UnaryServerHandler<TRequest, TResponse>(
        TRequest request,
        ServerCallContext context,
        UnaryServerMethod<TRequest, TResponse> continuation)
  {
    try
    {
      return await continuation(request, context);
    }
    catch (ValvidorExcepcionBase valvidorEx)
    {
      // Without an ambient activity, a fresh Guid string is used as the trace id.
      var traceId = Activity.Current?.TraceId.ToString() ?? Guid.NewGuid().ToString();
      throw UtilidadErrores.CrearExcepcionRpc(valvidorEx.Titulo, valvidorEx.CodigoError, valvidorEx.MensajeUsuario, valvidorEx.MensajeTecnico, traceId, valvidorEx.CodigoEstadoGrpc, valvidorEx);

    }
    catch (Exception ex)
    {
      var traceId = Activity.Current?.TraceId.ToString() ?? Guid.NewGuid().ToString();
      // Exceptions from outside the Valvidor hierarchy become Internal with GEN-0000 and no
      // technical detail.
      throw UtilidadErrores.CrearExcepcionRpc("Un error inesperado a ocurrido", UtilidadErrores.CodigoErrorPorDefecto, 
          "Un error inesperado a ocurrido", null, traceId, StatusCode.Internal, ex);

    }
  }
}
