/*
 * Starts the web host with the application module, a sign-in scheme that reads the User header,
 * MVC controllers and an EF Core context on the SQLite database named by the Default connection
 * string. The tables are created at startup if the database has none. A middleware then turns a
 * KeyNotFoundException from any later step into a 404.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Users;
using Zalvotia.Ics.PouringOrder;

var builder = WebApplication.CreateBuilder(args);
var abpApplication = builder.Services.AddApplication<PouringOrderApplicationContractsModule>();
builder.Services.AddHttpContextAccessor();
builder.Services.AddAuthentication()
    .AddScheme<AuthenticationSchemeOptions, UserHeaderAuthenticationHandler>(UserHeaderAuthenticationHandler.SchemeName, null);
builder.Services.AddControllers();
builder.Services.AddDbContext<PouringOrderDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("Default")));

var app = builder.Build();
abpApplication.Initialize(app.Services);
using (var scope = app.Services.CreateScope())
{
    // EnsureCreated builds the tables from the model only when they are missing and does not
    // migrate an existing schema, so a changed model needs a new database file.
    scope.ServiceProvider.GetRequiredService<PouringOrderDbContext>().Database.EnsureCreated();
}

// 找不到浇注令时答404
app.Use(async (context, next) =>
{
    // This wraps the controller pipeline, so the KeyNotFoundException that the service throws for
    // an unknown id becomes a 404 with an empty body.
    try { await next(); }
    catch (KeyNotFoundException) { context.Response.StatusCode = 404; }
});
app.MapControllers();
app.Run();
