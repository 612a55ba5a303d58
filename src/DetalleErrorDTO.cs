/*
 * Holds one error's technical description, title, code, user message, trace id, instance, gRPC
 * status and string-keyed links, all required at construction.
 */
using System.Collections.Generic;
using Grpc.Core;

namespace Valvidor.Excepciones {
    public class DetalleErrorDTO {
        public required string DescripcionTecnica { get; set; }

        public required string Titulo { get; set; }

        public required string CodigoError { get; set; }

        public required string MensajeUsuario { get; set; }

        public required string TraceId { get; set; }

        public required string Instance { get; set; }

        /// <summary>
        /// The mapper switches on this status to choose which Ardalis result to build.
        /// </summary>
        public required StatusCode CodigoEstadoGrpc { get; set; }

        public required Dictionary<string, string> _Links { get; set; }
    }
}
