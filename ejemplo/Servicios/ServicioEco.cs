using Grpc.Core;
using Valvidor.Excepciones;

namespace Ejemplo.Servicios;

public class ServicioEco : Eco.EcoBase
{
  /// <summary>
  /// A value with anything but digits throws; GrpcExcepcionInterceptor turns it into an RpcException.
  /// </summary>
  public override Task<RespuestaEco> Repetir(SolicitudEco solicitud, ServerCallContext context)
  {
    if (!solicitud.Valor.All(char.IsAsciiDigit))
    {
      throw new ExcepcionRegexValueObject(ExcepcionRegexValueObjecEnum.ElValorEsInvalido);
    }

    return Task.FromResult(new RespuestaEco { Valor = solicitud.Valor });
  }
}
