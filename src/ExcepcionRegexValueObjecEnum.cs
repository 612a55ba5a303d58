/*
 * Lists error codes 1100 to 1106, which ExcepcionRegexValueObject turns into exceptions through
 * DiccionarioErrores.
 */
namespace Valvidor.Excepciones;

public enum ExcepcionRegexValueObjecEnum
{
  ElValorEsRequerido = 1100,
  LaExpresionRegexEsRequerida = 1101,
  ElMinimoCaracteresEsMenorIgualCero = 1102,
  ElMaximoCaracteresEsMenorIgualCero = 1103,
  ElValorTieneUnLargoMayorAlRequerido = 1104,
  ElValorTieneUnLargoMenorAlRequerido = 1105,
  ElValorEsInvalido = 1106

}
