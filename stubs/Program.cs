// Stand-in del API de exequias de la aseguradora y de la pasarela de pago, para correr la
// aplicación en local (ver ApiSimulada).
var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
ServidorSimulado.ApiSimulada.Mapear(app);
app.Run();
