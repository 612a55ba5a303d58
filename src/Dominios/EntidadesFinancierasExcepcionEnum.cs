/*
 * Assigns codes 1000 through 1005 to named exception cases, the same numbers
 * EnrolamientoExcepcionEnum starts with.
 */
namespace Valvidor.Excepciones.Dominios;

public enum EntidadesFinancierasExcepcionEnum
{
    EntidadFinancieraNoEncontrada = 1000,
    ConciliacionNoEncontrada = 1001,
    DocumentoNoCargado = 1002,
    CodigoExistente = 1003,
    ConciliacionNoFinalizada = 1004,
    ConfiguracionAchYaExistente = 1005
}
