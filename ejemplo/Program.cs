/*
 * Hosts the controllers and the Eco gRPC service, points the Eco client at ClienteGrpc:Direccion,
 * and adds the gRPC exception interceptor and the global exception middleware.
 */
using Ejemplo;
using Ejemplo.Servicios;
using Valvidor.Excepciones.Middleware;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();
builder.Services.AddGrpc(opciones => opciones.Interceptors.Add<GrpcExcepcionInterceptor>());
builder.Services.AddGrpcClient<Eco.EcoClient>(opciones => opciones.Address = new Uri(builder.Configuration["ClienteGrpc:Direccion"]!));

var app = builder.Build();

app.UseManejadorGlobalDeExcepciones();
app.MapControllers();
app.MapGrpcService<ServicioEco>();

app.Run();
