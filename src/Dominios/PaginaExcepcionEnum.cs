/*
 * Assigns codes 7000 through 7002 to three named exception cases.
 */
namespace Valvidor.Excepciones.Dominios;

public enum PaginaExcepcionEnum
{
    AccesoNoAutorizado = 7000,
    PaginaNoEncontrada = 7001,
    SeccionNoEncontrada = 7002
}
