/*
 * Assigns codes 9001 through 9012 to named exception cases; 9000 is unused, so casting it here
 * yields an undefined value.
 */
namespace Valvidor.Excepciones.Dominios;

public enum HttpClientInfrastructureExcepcionEnum
{
    APITemplateException = 9001,
    AutenTICException = 9002,
    InfoBipException = 9003,
    MambuException = 9004,
    MetamapException = 9005,
    UflowException = 9006,
    PayCaddyException = 9007,
    NominatimException = 9008,
    RedpandaException = 9009,
    BancoGeneralException = 9010,
    Auth0Exception = 9011,
    WebhookNotificacion = 9012
}
