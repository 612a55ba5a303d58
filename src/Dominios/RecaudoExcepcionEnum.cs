/*
 * Assigns explicit codes 4001 through 4035, with no gaps, to named exception cases in one enum.
 * Neither 4000 nor 0 is a member, so default(RecaudoExcepcionEnum) is an unnamed value.
 */
namespace Valvidor.Excepciones.Dominios;

public enum RecaudoExcepcionEnum
{
    /// <summary>
    /// Numbering begins at 4001, so each code equals 4000 plus the member's position in the list;
    /// for example, the 35th member, EmpleadoNoPuedeRecaudar, is 4035.
    /// </summary>
    RecaudoNoEncontrado = 4001,
    FlujoInvalido = 4002,
    CodigoInvalido = 4003,
    ClaveRecaudoNoGenerado = 4004,
    FechaInvalida = 4005,
    RecaudadorInvalido = 4006,
    ValorPagoRecaudoMenorIgualCero = 4007,
    ValorPagarMayorValorTotalCredito = 4008,
    ValorPagarMenorAlMinimo = 4009,
    LaClaveDeRecaudoEsInvalida = 4010,
    RecaudoProcesando = 4011,
    NoPuedeRecaudarTipoRecaudo = 4012,
    OperacionInvalida = 4013,
    RecaudoTarjetaNoEncontrado = 4014,
    RecaudoCreditosNoEncontrado = 4015,
    RecaudoVentaNoEncontrado = 4016,
    LaClaveDeRecaudoEsRequerida = 4017,
    RecaudoPagado = 4018,
    ElRecaudoHaCaducado = 4019,
    YappyHashInvalido = 4020,
    ValorPagarMayorValorMaximo = 4021,
    RecaudoEnProgreso = 4022,
    RecaudadorNoPerteneceComercio = 4023,
    RecaudadorSinPermisos = 4024,
    ValorPagarResultaRestanteMenorAlMinimoPagoConfigurado = 4025,
    DescuentoEnProgreso = 4026,
    PaginaSolicitanteInvalida = 4027,
    MensajeErrorRequerido = 4028,
    PagoIdEsRequerido = 4029,
    PersonaNoEncontrada = 4030,
    BilleteraInactiva = 4031,
    CreditoNoEncontrado = 4032,
    AnulacionCreditoEnProceso = 4033,
    DispositivoNoActivado = 4034,
    EmpleadoNoPuedeRecaudar = 4035
}
