namespace Valvidor.Errores {
    /// <summary>
    /// Error details that travel as JSON in the "error-details-bin" trailer of an RpcException:
    /// UtilidadErrores.CrearExcepcionRpc writes them and the middlewares read them back.
    /// </summary>
    public class DetalleError {
        public required string Titulo { get; set; }

        public required string CodigoError { get; set; }

        public required string MensajeUsuario { get; set; }

        public required string MensajeTecnico { get; set; }

        public required string TraceId { get; set; }

        public required string InnerExceptionMessage { get; set; }
    }
}
