/*
 * Lists credit error codes in two bands: sparse values between 2021 and 2109, then a consecutive
 * run from 3001 to 3024. Explicit values fix each number regardless of member order, so the gaps
 * are simply unused numbers.
 */
namespace Valvidor.Excepciones.Dominios;

public enum CreditoExcepcionEnum
{

  LaInformacionResultadoConsultaRiesgoEsInvalida = 2021,
  ElValorSolicitadoEsMayorACupoDisponible = 2022,
  SolicitudDeCreditoEnCursoNoEncontrada = 2024,
  ValorSolicitadoMenorIgualCero = 2029,
  CreditoIdEsRequerido = 2030,
  InformacionContratoCreditoInvalida = 2045,
  SaldoCapitalNoEsCeroParaCerrarCredito = 2061,
  /// <summary>
  /// TransaccionNoEncontrada and TransaccionYaEstaRevertida also exist in ComercioExcepcionEnum as
  /// 6066 and 6078, so the number depends on which enum the caller uses.
  /// </summary>
  TransaccionNoEncontrada = 2084,
  TransaccionYaEstaRevertida = 2085,
  DesembolsoIdNoEncontrado = 2103,
  CodigoAutorizacionEsRequerido = 2109,

  CreditoNoEncontrado = 3001,
  CreditoEnCursoNoEncontrado = 3002,
  ElCreditoHaCaducado = 3003,
  CreditoNoPuedeAnularse = 3004,
  OperacionInvalida = 3005,
  CreditosNoEncontrado = 3006,
  FlujoInvalido = 3007,
  AnulacionCreditoEnProceso = 3008,
  ValorInvalido = 3009,
  ErrorAlCambiarIntereses = 3010,
  PlazoInvalido = 3011,
  NoSeEncontroInformacionDeCreditosParaGenerarReporteAPC = 3012,
  NoSeEncontroInformacionDePersonasParaGenerarReporteAPC = 3013,
  NoSeEncontroInformacionDeCreditosParaActualizarCredito = 3014,
  NoSeEncontroElInformeDeCredito = 3015,
  ValorMinimoInvalido = 3016,
  CreditoTieneUnaPromocionActiva = 3017,
  PromocionVencida = 3018,
  PromocionNoEncontrada = 3019,
  FechaInvalida = 3020,
  ValorMenorIgualCero = 3021,
  GeneracionFirmaDeCreditoInvialido = 3022,
  CodigoDeVerificacionSMSInvalido = 3023,
  NuevoEstadoAnulacionInvalido = 3024

}
