/*
 * Base exception carrying a title, error code, user message, technical message and gRPC status;
 * the technical message is also passed on as the Exception message.
 */
using System;
using Grpc.Core;
using Ardalis.GuardClauses;

namespace Valvidor.Excepciones;

public class ValvidorExcepcionBase : Exception
{
  public ValvidorExcepcionBase(string titulo, string codigoError, string mensajeUsuario, string mensajeTecnico, StatusCode codigoEstadoGrpc, Exception? innerException = null) : base(mensajeTecnico, innerException) // Pasar innerException a la base Exception
  {
    // Guard.Against.Null throws for a null title, code or user message, whereas a null technical
    // message is stored as empty.
    Titulo = Guard.Against.Null(titulo);
    CodigoError = Guard.Against.Null(codigoError);
    MensajeUsuario = Guard.Against.Null(mensajeUsuario);
    MensajeTecnico = mensajeTecnico ?? "";
    CodigoEstadoGrpc = codigoEstadoGrpc;

  }

  public string Titulo { get; }
  public string CodigoError { get; }
  public string MensajeUsuario { get; }
  public string MensajeTecnico { get; }
  public StatusCode CodigoEstadoGrpc { get; }
}
