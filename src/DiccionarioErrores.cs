/*
 * Looks up error details in one fixed table keyed by code strings. Codigo turns an enum member
 * into its key, so both ObtenerError overloads read the same table. When a code is not in the
 * table, the lookup falls back to the CodigoErrorPorDefecto entry, and the returned tuple then
 * carries that default code instead of the code that was asked for.
 */
using Grpc.Core;

namespace Valvidor.Excepciones;

/// <summary>
/// Code → title, user message, technical message and gRPC status. An unknown code gives the
/// GEN-0000 entry.
/// </summary>
public static class DiccionarioErrores
{
  /// <summary>
  /// Every key built with Codigo must be distinct, because a duplicate key makes this static
  /// initializer fail on first use. The status separates caller mistakes (InvalidArgument) from
  /// problems in a value object's own setup (Internal).
  /// </summary>
  private static readonly Dictionary<string, (string titulo, string mensajeUsuario, string mensajeTecnico, StatusCode estadoCodigoGrpc)> Errores = new()
  {
    { UtilidadErrores.CodigoErrorPorDefecto, ("Un error inesperado a ocurrido.", "Un error inesperado a ocurrido.", "", StatusCode.Unknown) },
    { Codigo(ExcepcionRegexValueObjecEnum.ElValorEsRequerido), ("Valor requerido", "El valor es requerido.", "El valor del value object es nulo o vacío.", StatusCode.InvalidArgument) },
    { Codigo(ExcepcionRegexValueObjecEnum.LaExpresionRegexEsRequerida), ("Expresión regex requerida", "La expresión regex es requerida.", "La expresión regex del value object es requerida.", StatusCode.Internal) },
    { Codigo(ExcepcionRegexValueObjecEnum.ElMinimoCaracteresEsMenorIgualCero), ("Mínimo de caracteres inválido", "El mínimo de caracteres es menor o igual a cero.", "El mínimo de caracteres del value object es menor o igual a cero.", StatusCode.Internal) },
    { Codigo(ExcepcionRegexValueObjecEnum.ElMaximoCaracteresEsMenorIgualCero), ("Máximo de caracteres inválido", "El máximo de caracteres es menor o igual a cero.", "El máximo de caracteres del value object es menor o igual a cero.", StatusCode.Internal) },
    { Codigo(ExcepcionRegexValueObjecEnum.ElValorTieneUnLargoMayorAlRequerido), ("Largo del valor mayor al requerido", "El valor tiene un largo mayor al requerido.", "El largo del valor supera el máximo de caracteres del value object.", StatusCode.InvalidArgument) },
    { Codigo(ExcepcionRegexValueObjecEnum.ElValorTieneUnLargoMenorAlRequerido), ("Largo del valor menor al requerido", "El valor tiene un largo menor al requerido.", "El largo del valor no alcanza el mínimo de caracteres del value object.", StatusCode.InvalidArgument) },
    { Codigo(ExcepcionRegexValueObjecEnum.ElValorEsInvalido), ("Valor inválido", "El valor es inválido.", "El valor no cumple la expresión regex del value object.", StatusCode.InvalidArgument) },
  };

  public static (string codigoError, string titulo, string mensajeUsuario, string mensajeTecnico, StatusCode estadoCodigoGrpc) ObtenerError(string codigoError)
  {
    // Both the code and the text fall back. For example, ObtenerError("XYZ-9999") returns
    // CodigoErrorPorDefecto with the Unknown status, not "XYZ-9999".
    var codigo = Errores.ContainsKey(codigoError) ? codigoError : UtilidadErrores.CodigoErrorPorDefecto;
    var (titulo, mensajeUsuario, mensajeTecnico, estadoCodigoGrpc) = Errores[codigo];
    return (codigo, titulo, mensajeUsuario, mensajeTecnico, estadoCodigoGrpc);
  }

  public static (string codigoError, string titulo, string mensajeUsuario, string mensajeTecnico, StatusCode estadoCodigoGrpc) ObtenerError(ExcepcionRegexValueObjecEnum codigoError)
  {
    return ObtenerError(Codigo(codigoError));
  }

  /// <summary>
  /// D4 pads the value to four digits, so a member with value 1100 gives "VAL-1100" and a member
  /// with value 7 would give "VAL-0007".
  /// </summary>
  private static string Codigo(ExcepcionRegexValueObjecEnum codigoError) => $"VAL-{(int)codigoError:D4}";
}
