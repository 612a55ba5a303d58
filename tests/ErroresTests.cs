/*
 * Unit tests for the error catalog and the exception types. They look up DiccionarioErrores
 * entries and check that UtilidadErrores builds detail DTOs and RpcException trailers from
 * exceptions. They also check that the exception constructors fill their fields from the catalog
 * or reject nulls, and that each code enum keeps its first value, last value and count.
 */
using System.Text;
using System.Text.Json;
using Grpc.Core;
using Valvidor.Errores;
using Valvidor.Excepciones;
using Valvidor.Excepciones.Dominios;

namespace Valvidor.Excepciones.Tests;

/// <summary>
/// Jobs 4, 5 and 10: the error details, the business exceptions and the code catalogs.
/// </summary>
public class ErroresTests
{
  /// <summary>
  /// Passes codigoError and titulo to ExcepcionNegocio in that order, so the test below fails if
  /// the base constructor swaps the two.
  /// </summary>
  private class ExcepcionPrueba(string codigoError, string titulo) : ExcepcionNegocio(codigoError, titulo, "usuario", "tecnico", StatusCode.NotFound);

  [Fact]
  public void ObtenerDetalleError_CodigoDesconocido_DaGenericoConElAnclaDelCodigoPedido()
  {
    var detalle = UtilidadErrores.ObtenerDetalleError("XYZ-9999");

    Assert.Equal(UtilidadErrores.CodigoErrorPorDefecto, detalle.CodigoError);
    Assert.Equal("Un error inesperado a ocurrido.", detalle.MensajeUsuario);
    Assert.Equal(StatusCode.Unknown, detalle.CodigoEstadoGrpc);
    // The fallback still points at the requested code: the documentacionRelacionada link ends in
    // #XYZ-9999, not in the default code.
    Assert.EndsWith("#XYZ-9999", detalle._Links["documentacionRelacionada"]);
  }

  [Fact]
  public void ObtenerDetalleExcepcion_DescribeLaExcepcionValvidorPorSuCodigoYLaOtraComoGenerico()
  {
    // VAL-1106 is in the catalog, so the title and status must come from its entry, not from the
    // "otro" and Internal passed to the constructor.
    var valvidor = UtilidadErrores.ObtenerDetalleExcepcion(new ValvidorExcepcionBase("otro", "VAL-1106", "otro", "X", StatusCode.Internal, new Exception("Y")));
    var otra = UtilidadErrores.ObtenerDetalleExcepcion(new InvalidOperationException("Z"));

    var (_, titulo, _, mensajeTecnico, estado) = DiccionarioErrores.ObtenerError("VAL-1106");
    Assert.Equal(titulo, valvidor.Titulo);
    Assert.Equal(estado, valvidor.CodigoEstadoGrpc);
    // The technical description is the catalog's technical text followed by "-- Inner Exception: "
    // and the inner exception's message.
    Assert.Equal(mensajeTecnico + "-- Inner Exception: Y", valvidor.DescripcionTecnica);
    Assert.Equal(UtilidadErrores.CodigoErrorPorDefecto, otra.CodigoError);
    Assert.Equal(StatusCode.Unknown, otra.CodigoEstadoGrpc);
    // Any other exception gets an empty technical description, so its own message "Z" is not
    // exposed.
    Assert.Equal("", otra.DescripcionTecnica);
  }

  [Fact]
  public void CrearExcepcionRpc_GuardaElMensajeInternoSoloDeExcepcionesValvidor()
  {
    // Builds the RpcException with a null technical message, then reads the error-details-bin
    // trailer bytes and parses them as UTF-8 JSON into a DetalleError.
    DetalleError Trailer(Exception ex) => JsonSerializer.Deserialize<DetalleError>(Encoding.UTF8.GetString(
      UtilidadErrores.CrearExcepcionRpc("t", "VAL-1100", "u", null, "traza", StatusCode.InvalidArgument, ex).Trailers.GetValueBytes("error-details-bin")!))!;

    var valvidor = Trailer(new ValvidorExcepcionBase("t", "VAL-1100", "u", "tec", StatusCode.InvalidArgument, new Exception("interno")));
    var otra = Trailer(new InvalidOperationException("x", new Exception("interno")));

    Assert.Equal("interno", valvidor.InnerExceptionMessage);
    // The null technical message passed in comes back as an empty string, not null.
    Assert.Equal("", valvidor.MensajeTecnico);
    Assert.Equal("traza", valvidor.TraceId);
    // Only a ValvidorExcepcionBase passes its inner message through; the inner "interno" of the
    // InvalidOperationException is dropped.
    Assert.Equal("", otra.InnerExceptionMessage);
  }

  [Fact]
  public void DiccionarioErrores_CadaMiembroDelEnumTieneSuEntradaPropia()
  {
    foreach (var miembro in Enum.GetValues<ExcepcionRegexValueObjecEnum>())
    {
      var (codigoError, _, _, _, estado) = DiccionarioErrores.ObtenerError(miembro);
      // This works without D4 only because every member is at least 1000, which the catalog theory
      // below pins to 1100–1106. A member that fell back to the default entry would fail both
      // asserts, since its code differs and its status is Unknown.
      Assert.Equal($"VAL-{(int)miembro}", codigoError);
      Assert.Contains(estado, new[] { StatusCode.InvalidArgument, StatusCode.Internal });
    }
  }

  [Fact]
  public void ExcepcionRegexValueObject_SeLlenaDesdeElDiccionario()
  {
    var ex = new ExcepcionRegexValueObject(ExcepcionRegexValueObjecEnum.ElValorTieneUnLargoMenorAlRequerido);

    var (codigoError, titulo, mensajeUsuario, mensajeTecnico, estado) = DiccionarioErrores.ObtenerError("VAL-1105");
    Assert.Equal(codigoError, ex.CodigoError);
    Assert.Equal(titulo, ex.Titulo);
    Assert.Equal(mensajeUsuario, ex.MensajeUsuario);
    // The catalog's technical message becomes the exception's Message.
    Assert.Equal(mensajeTecnico, ex.Message);
    Assert.Equal(estado, ex.CodigoEstadoGrpc);
  }

  [Fact]
  public void ExcepcionNegocio_TomaElCodigoAntesDelTitulo()
  {
    var ex = new ExcepcionPrueba("COD-1", "Titulo");

    Assert.Equal("COD-1", ex.CodigoError);
    Assert.Equal("Titulo", ex.Titulo);
  }

  [Fact]
  public void ValvidorExcepcionBase_TituloCodigoOMensajeNuloLanza()
  {
    Assert.Throws<ArgumentNullException>(() => new ValvidorExcepcionBase(null!, "c", "u", "t", StatusCode.Internal));
    Assert.Throws<ArgumentNullException>(() => new ValvidorExcepcionBase("t", null!, "u", "t", StatusCode.Internal));
    Assert.Throws<ArgumentNullException>(() => new ValvidorExcepcionBase("t", "c", null!, "t", StatusCode.Internal));
    // Title, code and user message are required. A null technical message is accepted and stored
    // as an empty string.
    Assert.Equal("", new ValvidorExcepcionBase("t", "c", "u", null!, StatusCode.Internal).MensajeTecnico);
  }

  [Theory]
  [InlineData(typeof(ExcepcionRegexValueObjecEnum), 1100, 1106, 7)]
  [InlineData(typeof(ComercioExcepcionEnum), 6000, 6092, 93)]
  [InlineData(typeof(ConfiguracionExcepcionEnum), 5000, 5012, 13)]
  [InlineData(typeof(CrearEventoExcepcionEnum), 1001, 1004, 4)]
  [InlineData(typeof(CreditoExcepcionEnum), 2021, 3024, 35)]
  [InlineData(typeof(CuentaExcepcionEnum), 2000, 2111, 112)]
  [InlineData(typeof(EnrolamientoExcepcionEnum), 1000, 1029, 30)]
  [InlineData(typeof(EntidadesFinancierasExcepcionEnum), 1000, 1005, 6)]
  [InlineData(typeof(FinancieroExcepcionEnum), 8000, 8013, 14)]
  [InlineData(typeof(HttpClientInfrastructureExcepcionEnum), 9001, 9012, 12)]
  [InlineData(typeof(PaginaExcepcionEnum), 7000, 7002, 3)]
  [InlineData(typeof(RecaudoExcepcionEnum), 4001, 4035, 35)]
  [InlineData(typeof(SistemaExcepcionEnum), 5000, 5012, 13)]
  public void Catalogos_ConservanSusValores(Type catalogo, int primero, int ultimo, int cantidad)
  {
    // Cast<int> needs each catalog's underlying type to be int; any other type throws
    // InvalidCastException. Sorting makes the result independent of declaration order.
    var valores = Enum.GetValuesAsUnderlyingType(catalogo).Cast<int>().Order().ToList();

    Assert.Equal(primero, valores.First());
    Assert.Equal(ultimo, valores.Last());
    // First, last and distinct count together pin each range. A count below the range width means
    // the values have gaps: CreditoExcepcionEnum spans 2021–3024 but has only 35 values.
    Assert.Equal(cantidad, valores.Distinct().Count());
  }
}
