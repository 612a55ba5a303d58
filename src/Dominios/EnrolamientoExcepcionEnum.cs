/*
 * Assigns fixed integer codes to named exception cases as one enum, running 1000 through 1029 with
 * no gaps. Because every value is explicit, reordering or inserting members leaves existing
 * numbers unchanged, so a new case takes the next free code, 1030.
 */
namespace Valvidor.Excepciones.Dominios;

public enum EnrolamientoExcepcionEnum
{
    /// <summary>
    /// No member has the value 0, so default(EnrolamientoExcepcionEnum), or an unassigned field of
    /// this type, holds an unnamed value for which Enum.IsDefined returns false.
    /// </summary>
    ElCelularEsRequerido = 1000,
    FlujoInvalido = 1001,
    NoAutorizoTratamiento = 1002,
    ProspectoNoEncontrado = 1003,
    ElCelularExcedeElMaximoPermitido = 1004,
    ElCelularExcedeElMinimoPermitido = 1005,
    FotoIdentificacionFrontalEsRequerida = 1006,
    FotoIdentificacionPosteriorEsRequerida = 1007,
    CorreoElectronicoEsRequerido = 1008,
    UrlEsRequerida = 1009,
    AnalisisCedulaIncompleto = 1010,
    PreguntaDeSeguridadRequerida = 1011,
    RespuestaPreguntaDeSeguridadRequerida = 1012,
    ElIdDeConsultaRiesgoEsRequerido = 1013,
    ActualizarConsultaRiesgoInvalido = 1014,
    InformacionPrincipalProspectoIncompleta = 1015,
    LaInformacionResultadoConsultaRiesgoEsInvalida = 1016,
    YaExisteUnaPersonaConElNumeroDeIdentificacion = 1017,
    ElSesionIdEsRequerido = 1018,
    URLDocumentoEsRequerida = 1019,
    IdVerificacionDocumentosRequerido = 1020,
    FotoIdentificacionFrontalInvalida = 1021,
    FotoIdentificacionPosteriorInvalida = 1022,
    FotoSelfieInvalida = 1023,
    FotoSelfieEsRequerida = 1024,
    IntentosSuperados = 1025,
    YaExisteUnaPersonaConElNumeroDeCelular = 1026,
    OperacionInvalida = 1027,
    YaExisteUnaPersonaConCorreoElectronico = 1028,
    DireccionEsRequerida = 1029
}
