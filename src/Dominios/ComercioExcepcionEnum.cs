/*
 * Lists the commerce error codes as explicitly numbered members grouped under section comments,
 * covering 6000 through 6092 with each number used once. Because every member has an explicit
 * value, moving a line between sections never changes its number. A new member needs an unused
 * number, the next free one being 6093.
 */
namespace Valvidor.Excepciones.Dominios;

public enum ComercioExcepcionEnum
{
  /// Canal
  ElCelularEsRequerido = 6000,
  FlujoInvalido = 6001,
  NoAutorizoTratamiento = 6002,
  ProspectoNoEncontrado = 6003,
  UrlEsRequerida = 6004,
  URLDocumentoEsRequerida = 6005,
  IntentosSuperados = 6006,
  OperacionInvalida = 6007,
  YaExisteUnaPersonaConCorreoElectronico = 6008,
  DireccionEsRequerida = 6009,
  DocumentoComercioNoEncontrado = 6010,
  DocumentoComercioAgregado = 6011,
  DocumentoComercioIncompletos = 6012,
  RepresentanteNoRegistrado = 6013,
  RazonSocialRequerida = 6014,
  RUCRequerido = 6015,
  RepresentanteRegistrado = 6016,
  RepresentanteComercioNoValido = 6017,
  DocumentoComercioPendiente = 6018,
  ProspectoConDatosPorValidar = 6019,
  ComercioNoEncontrado = 6020,
  DispositivoNoEncontrado = 6021,
  SucursalNoEncontrada = 6022,
  MarcaNoEntrada = 6023,
  VendedorNoEncontrado = 6024,
  DocumentoComercioNoPuedeActualizarse = 6025,
  TipoDeNegocioNoRegistrado = 6026,
  CodigoVerificacionInvalido = 6027,
  ProspectoYaVerificado = 6028,

  /// Venta
  EmpleadoNoEncontrado = 6029,
  DispositivoNoVinculadoComercio = 6030,
  TipoCreditoNoEncontrado = 6031,
  ValorFueraDeRango = 6032,
  ExcedioVentaMaxima = 6033,
  ExcedioMaximoColocado = 6034,
  ExcedioFraude = 6035,
  ExcedioICV = 6036,
  ComercioNoPuedeVender = 6037,
  EmpleadoNoPuedeVender = 6038,
  DispositivoNoActivado = 6039,
  TipoDispositivoNoValido = 6040,
  LlaveValidacionDispositivoInvalido = 6041,
  DispositivoActivadoPreviamente = 6042,
  SucursalInactivo = 6043,
  DispositivoYaCreadoEnComercio = 6044,
  AdministradorSinPermisos = 6045,
  EmpleadoNoPuedeCrearClientes = 6046,
  ComercioInactivo = 6047,
  EmpleadoInactivo = 6048,
  AdministradorInactivo = 6049,
  EnRevision = 6050,
  ContratoFirmado = 6051,

  /// Pse
  ComercioYaExiste = 6052,
  SucursalConDispositivosActivos = 6053,
  SucursalDesactiva = 6054,
  DispositivoNoValidado = 6055,
  ActualizarEliminado = 6056,
  SucursalCreadaActivaDispositivo = 6057,
  /// <summary>
  /// Numbering jumps from 6057 to 6062 here because 6058 to 6061 belong to the Dispositivo section
  /// below, so the Pse section is not one contiguous run.
  /// </summary>
  SucursalRequerida = 6062,
  ComercioRequiereAlmenosUnAdministradorActivo = 6063,
  SoloOtroAdminPuedeHacerEstaOperacion = 6064,


  /// Dispositivo
  DesactivacionDispositivoInvalida = 6058,
  EliminacionDispositivoInvalida = 6059,
  InactivacionDispositivoInvalida = 6060,
  ReactivacionDispositivoInvalida = 6061,

  /// Cuentas Bancarias
  ConsignacionNoEncontrada = 6065,
  TransaccionNoEncontrada = 6066,
  NoExistenConsignacionesParaGenerarArchivo = 6067,
  ComerciosPendientesDeConsignarSinInformacionBancaria = 6068,
  CuentaBancariaNoEncontrada = 6069,
  CuentaBancariaYaExiste = 6070,
  EntidadBancariaNoEncontrada = 6071,
  CuentaBancariaPrincipalNoPuedeEliminarse = 6072,

  /// Anulaciones
  AnulacionNoEncontrada = 6073,
  ElComercioNoPuedeRealizarAnulacion = 6074,
  AnulacionYaTieneUnPago = 6075,
  EstadoDeAnulacionIncorrecto = 6076,

  /// Transacciones
  NoExisteConfiguracionEstadosCuenta = 6077,
  TransaccionYaEstaRevertida = 6078,
  EstadoDeCuentaNoEncontrado = 6079,

  /// Empleados
  CorreoEmpleadoYaExiste = 6080,
  EmpleadoNoPuedeRecaudar = 6081,

  /// <summary>
  /// 6082 and 6083 follow with no section comment of their own and sit under Empleados only by
  /// position.
  /// </summary>
  InformacionDeIdentidadDelRepresentateLegalRequerida = 6082,
  ErrorGenerarCSVDetalleEstado = 6083,

  /// TiposVentaComercio
  TipoVentaComercioNoValido = 6084,

  /// <summary>
  /// 6085 to 6092 close the range with no heading; 6092 is the highest value in use.
  /// </summary>
  ElComercioYaTieneUnaBilletera = 6085,
  ElComercioNoTieneUnaBilletera = 6086,
  ElComercioNoTieneTarjetas = 6087,
  BilleteraEsRequerida = 6088,
  ComercioNoPuedeSolicitarTarjetas = 6089,
  SupervisorSinPermisos = 6090,
  TarjetaEsRequerida = 6091,
  ComercioNoTieneTarjeta = 6092,



}
