/*
 * Assigns contiguous explicit codes 8000 through 8013 to named exception cases.
 */
namespace Valvidor.Excepciones.Dominios;

public enum FinancieroExcepcionEnum
{
    /// <summary>
    /// The name FlujoInvalido recurs in other enums with different values (1001, 4002); here it
    /// maps to 8000.
    /// </summary>
    FlujoInvalido = 8000,
    NoExistenConsignacionesParaGenerarArchivo = 8001,
    NoExisteConfiguracionACHParaGenerarArchivo = 8002,
    ValoresImpuestoInvalidos = 8003,
    ImpuestoExistente = 8004,
    TipoClienteNoExiste = 8005,
    TipoProductoNoExistente = 8006,
    TipoClienteYaExiste = 8007,
    TipoProductoYaExiste = 8008,
    ImpuestosNoExistentes = 8009,
    FacturaNoEncontrada = 8010,
    ErrorEnviandoFactura = 8011,
    ProveedorNoSoportado = 8012,
    PaisNoSoportado = 8013
}
