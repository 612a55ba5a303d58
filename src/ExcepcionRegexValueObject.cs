/*
 * Turns a regex value-object error code into an exception via DiccionarioErrores.ObtenerError.
 */
namespace Valvidor.Excepciones;

public class ExcepcionRegexValueObject : ExcepcionNegocio
{

  public ExcepcionRegexValueObject(ExcepcionRegexValueObjecEnum codigoError) : base(DiccionarioErrores.ObtenerError(codigoError))
  {
  }
}
