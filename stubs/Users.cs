// Stand-in for Volo.Abp.Security's ICurrentUser, and for ABP's identity and permission management,
// sign-in services that are not rebuilt.
using System;
using System.Linq;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Volo.Abp.Authorization;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Users
{
    /// <summary>
    /// The signed-in user.
    /// </summary>
    public interface ICurrentUser
    {
        Guid? Id { get; }
        string UserName { get; }
    }

    /// <summary>
    /// Reads the signed-in user from the request's claims.
    /// </summary>
    public class CurrentUser(IHttpContextAccessor httpContextAccessor) : ICurrentUser, ITransientDependency
    {
        public Guid? Id => Guid.TryParse(httpContextAccessor.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier), out var id) ? id : null;
        public string UserName => httpContextAccessor.HttpContext?.User.Identity?.Name;
    }

    /// <summary>
    /// Signs a request in as the configured user its User header names; others stay anonymous.
    /// </summary>
    public class UserHeaderAuthenticationHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder, IConfiguration configuration)
        : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
    {
        public const string SchemeName = "User";

        protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            var name = Request.Headers[SchemeName].ToString();
            var user = configuration.GetSection("Users:" + name);
            if (name.Length == 0 || !user.Exists())
            {
                return Task.FromResult(AuthenticateResult.NoResult());
            }

            var claims = user.GetSection("Permissions").GetChildren()
                .Select(permission => new Claim(AbpAuthorizationModule.PermissionClaimType, permission.Value))
                .Append(new Claim(ClaimTypes.NameIdentifier, user["Id"]))
                .Append(new Claim(ClaimTypes.Name, name));
            var principal = new ClaimsPrincipal(new ClaimsIdentity(claims, SchemeName));
            return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(principal, SchemeName)));
        }
    }
}
