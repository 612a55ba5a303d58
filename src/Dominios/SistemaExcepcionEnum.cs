/*
 * Assigns codes 5000 through 5012 to named exception cases, with ErrorSistema taking the block's
 * first value.
 */
namespace Valvidor.Excepciones.Dominios;

public enum SistemaExcepcionEnum
{
    /// <summary>
    /// Explicit values keep each code fixed even if members are reordered.
    /// </summary>
    ErrorSistema = 5000,
    ParametrosNoEncontrados = 5001,
    ParametrosCreditoIncorrectos = 5002,
    ParametrosVentaIncorrectos = 5003,
    ParametrosProspectoIncorrectos = 5004,
    ParametrosRecaudoIncorrectos = 5005,
    ParametrosTemplateIncorrectos = 5006,
    ParametrosValidacioneIncorrectos = 5007,
    ClasificacionNoEncontrada = 5008,
    ContadorNoEncontrado = 5009,
    TipoCreditoNoEncontrado = 5010,
    RangoNoEncontrado = 5011,
    RolNoEncontrado = 5012
}
