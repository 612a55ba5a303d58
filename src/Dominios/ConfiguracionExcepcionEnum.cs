/*
 * Lists configuration and system error codes, numbered consecutively from 5000 to 5012 with
 * explicit values; a new member would take 5013 to keep the run contiguous.
 */
namespace Valvidor.Excepciones.Dominios;

public enum ConfiguracionExcepcionEnum
{
  /// sistema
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
