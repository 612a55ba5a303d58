/*
 * Abstract base for business exceptions that forwards all arguments to ValvidorExcepcionBase,
 * swapping code and title into the order the base expects. The tuple form, used with dictionary
 * lookups, sets no inner exception.
 */
using System;
using Grpc.Core;

namespace Valvidor.Excepciones;

public abstract class ExcepcionNegocio : ValvidorExcepcionBase
{
  public ExcepcionNegocio(string codigoError, string titulo, string mensaje, string mensajeTecnico, StatusCode estadoCodigoGrpc, Exception? innerException = null) : base(titulo, codigoError, mensaje, mensajeTecnico, estadoCodigoGrpc, innerException)
  {

  }

  public ExcepcionNegocio((string codigoError, string titulo, string mensajeUsuario, string mensajeTecnico, StatusCode estadoCodigoGrpc) tupla) : base(tupla.titulo, tupla.codigoError, tupla.mensajeUsuario, tupla.mensajeTecnico, tupla.estadoCodigoGrpc)
  {

  }

}
