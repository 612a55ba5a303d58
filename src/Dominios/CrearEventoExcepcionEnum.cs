/*
 * Lists event-creation error codes, explicitly numbered 1001 through 1004.
 */
namespace Valvidor.Excepciones.Dominios;

public enum CrearEventoExcepcionEnum
{

  InformacionEventoInvalido = 1001,
  EventoNoAlmacenado = 1002,
  EventoNoPublicado = 1003,
  EventoNoEncontrado = 1004

}
