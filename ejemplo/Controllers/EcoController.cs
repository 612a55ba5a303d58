/*
 * Serves GET /eco. A blank valor is rejected with an ExcepcionRegexValueObject; any other value is
 * echoed through the Eco gRPC client, and the reply is wrapped in a successful Result that is
 * turned into the action result.
 */
using Ardalis.Result;
using Microsoft.AspNetCore.Mvc;
using Valvidor.Comun.Extensions;
using Valvidor.Excepciones;

namespace Ejemplo.Controllers;

[ApiController]
[Route("eco")]
public class EcoController : ControllerBase
{
  private readonly Eco.EcoClient _cliente;

  public EcoController(Eco.EcoClient cliente)
  {
    _cliente = cliente;
  }

  /// <summary>
  /// A blank value throws here; any other value goes through the gRPC service.
  /// </summary>
  [HttpGet]
  public async Task<IActionResult> Repetir([FromQuery] string? valor)
  {
    if (string.IsNullOrWhiteSpace(valor))
    {
      // The tests expect this to reach the caller as a 400 with code VAL-1100, written by the
      // global exception middleware.
      throw new ExcepcionRegexValueObject(ExcepcionRegexValueObjecEnum.ElValorEsRequerido);
    }

    var respuesta = await _cliente.RepetirAsync(new SolicitudEco { Valor = valor });
    return Result<string>.Success(respuesta.Valor).ToActionResult(this);
  }
}
