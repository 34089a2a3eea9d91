using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.PouringOrder;

var builder = WebApplication.CreateBuilder(args);
var abpApplication = builder.Services.AddApplication<PouringOrderApplicationContractsModule>();

var app = builder.Build();
abpApplication.Initialize(app.Services);
app.Run();
