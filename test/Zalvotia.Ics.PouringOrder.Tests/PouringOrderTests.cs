/*
 * Starts the whole host in memory through WebApplicationFactory and talks to it over HTTP, naming
 * the acting user in the User header. Configuration entries define inspector and clerk, and admin
 * comes from the host's own configuration. Small helpers build paths under the order route, read
 * JSON while failing on any error status, create orders as admin and render a list page as a
 * "count:codes" string, so each assertion compares one short value.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;
using Xunit;
using Zalvotia.Ics.PouringOrder.Permissions;
using Zalvotia.Ics.PouringOrder.Records.Dtos;
using static System.Net.HttpStatusCode;
using static Zalvotia.Ics.PouringOrder.Enums.PouringOrderCheckState;

namespace Zalvotia.Ics.PouringOrder.Tests
{
    /// <summary>
    /// Drives the started program, on a new SQLite file each test, as admin (all permissions),
    /// inspector (the quality ones) and clerk (Create without the record permission above it).
    /// </summary>
    public class PouringOrderTests : IDisposable
    {
        /// <summary>
        /// Must equal the Id configured for admin outside this class, since creator and modifier
        /// ids are checked against it.
        /// </summary>
        private static readonly Guid AdminId = Guid.Parse("6f1c2a4e-0b7d-4c59-9a3e-2d8f5b1e7c40");
        /// <summary>
        /// Generated per run and configured as the inspector's Id, so check results can be matched
        /// against it.
        /// </summary>
        private static readonly Guid InspectorId = Guid.NewGuid();

        /// <summary>
        /// Each factory gets a new temporary file, so tests share no orders. Each indexed
        /// permission entry becomes one Permission claim. Inspector gets both quality claims
        /// because a child policy also needs its parent's claim, while clerk lacks the record
        /// parent and so is refused Create.
        /// </summary>
        private readonly WebApplicationFactory<Program> _factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder => builder
            .UseSetting("ConnectionStrings:Default", "Data Source=" + Path.GetTempFileName())
            .UseSetting("Users:inspector:Id", InspectorId.ToString())
            .UseSetting("Users:inspector:Permissions:0", "PouringOrder.PouringOrderRecordQuality")
            .UseSetting("Users:inspector:Permissions:1", "PouringOrder.PouringOrderRecordQuality.Check")
            .UseSetting("Users:clerk:Id", InspectorId.ToString())
            .UseSetting("Users:clerk:Permissions:0", "PouringOrder.PouringOrderRecord.Create"));

        public void Dispose() => _factory.Dispose();

        private Task<HttpResponseMessage> SendAsync(string user, string method, string path, object body = null)
        {
            // The path is appended to the order route, so "" addresses the collection and
            // "<id>/quality" an action. A null body sends no content.
            var request = new HttpRequestMessage(new HttpMethod(method), "api/app/pouring-order-record/" + path) { Content = body == null ? null : JsonContent.Create(body) };
            request.Headers.Add("User", user);
            return _factory.CreateClient().SendAsync(request);
        }

        /// <summary>
        /// EnsureSuccessStatusCode throws on any non-2xx answer, which fails the test and shows the
        /// status.
        /// </summary>
        private async Task<T> ReadAsync<T>(string user, string method, string path, object body = null) =>
            await (await SendAsync(user, method, path, body)).EnsureSuccessStatusCode().Content.ReadFromJsonAsync<T>();

        /// <summary>
        /// Returns the new id with a trailing slash, so callers can append "quality" or "security"
        /// or use it as is.
        /// </summary>
        private async Task<string> CreateAsync(string code) =>
            (await ReadAsync<PouringOrderRecordDto>("admin", "POST", "", new CreatePouringOrderRecordDto { Code = code })).Id + "/";

        private async Task<string> ListAsync(string query)
        {
            var page = await ReadAsync<PagedResultDto<PouringOrderRecordDto>>("admin", "GET", query);
            // Example: two orders listed newest first give "2:B2,A1".
            return page.TotalCount + ":" + string.Join(",", page.Items.Select(order => order.Code));
        }

        [Fact]
        public void Registers_permissions_with_display_texts()
        {
            var localizer = _factory.Services.GetRequiredService<IStringLocalizerFactory>();
            var manager = _factory.Services.GetRequiredService<PermissionDefinitionManager>();
            // Assert.Single also checks that the providers added exactly one group.
            var group = Assert.Single(manager.Groups);

            // Each name loses its parent's name, or the group's for a top-level permission, plus a
            // dot, so "PouringOrder.PouringOrderRecord.Create" shows as "Create". GetPermissions
            // yields each top-level permission before its children.
            var texts = manager.GetPermissions().Select(permission =>
                permission.Name.Replace((permission.Parent?.Name ?? group.Name) + ".", "") + "=" + permission.DisplayName.Localize(localizer));
            Assert.Equal("PouringOrder=Pouring orders: PouringOrderRecord=Order records, Create=Create, Update=Edit, Delete=Delete, "
                + "PouringOrderRecordQuality=Quality checks, Check=Check, PouringOrderRecordSecurity=Safety checks, Check=Check",
                group.Name + "=" + group.DisplayName.Localize(localizer) + ": " + string.Join(", ", texts));
            // The sorted names must match, so GetAll holds every defined permission plus the group
            // name and nothing more.
            Assert.Equal(manager.GetPermissions().Select(permission => permission.Name).Append(group.Name).Order(), PouringOrderPermissions.GetAll().Order());
        }

        [Fact]
        public async Task Lists_tasks_by_code_to_signed_in_users()
        {
            // Without the User header the handler gives no result, so the policy challenges with
            // 401.
            Assert.Equal(Unauthorized, (await _factory.CreateClient().GetAsync("api/app/pouring-order-record")).StatusCode);
            var id = await CreateAsync("A1");
            await CreateAsync("B2");

            Assert.Equal("2:B2,A1", await ListAsync(""));
            // Both orders are unchecked and so count as tasks; sorted by code they are A1,B2, and
            // skipping one leaves B2.
            Assert.Equal("2:B2", await ListAsync("?QueryType=Task&Sorting=Code&SkipCount=1"));
            var order = await ReadAsync<PouringOrderRecordDto>("admin", "GET", id);
            Assert.Equal(("A1", AdminId, Unchecked), (order.Code, order.CreatorId, order.QualityState));
        }

        [Fact]
        public async Task Updates_only_the_editable_fields()
        {
            var body = new UpdatePouringOrderRecordDto { Code = "A2", Recipe = "C40" };
            var order = await ReadAsync<PouringOrderRecordDto>("admin", "PUT", await CreateAsync("A1"), body);

            Assert.Equal(("A2", "C40", AdminId), (order.Code, order.Recipe, order.LastModifierId));
        }

        [Fact]
        public async Task Checks_record_the_inspector_and_finish()
        {
            var id = await CreateAsync("A1");
            await CreateAsync("B2");

            // Inspector lacks the record permissions and clerk lacks the record parent, so both
            // get 403 even though they are signed in.
            await Assert.AllAsync(new[] { "inspector", "clerk" }, async user =>
                Assert.Equal(Forbidden, (await SendAsync(user, "POST", "", new CreatePouringOrderRecordDto())).StatusCode));
            await ReadAsync<PouringOrderRecordDto>("inspector", "PUT", id + "quality", new UpdatePouringOrderRecordQualityDto { QualityState = Passed });
            // After only the quality check, A1 still counts as a task because its security state
            // is unchecked.
            Assert.Equal(("0:", "2:B2,A1"), (await ListAsync("?QueryType=Finished"), await ListAsync("?QueryType=Task")));
            // An empty security input is answered with 400, unlike the admin's filled one below.
            Assert.Equal(BadRequest, (await SendAsync("admin", "PUT", id + "security", new UpdatePouringOrderRecordSecurityDto())).StatusCode);
            var order = await ReadAsync<PouringOrderRecordDto>("admin", "PUT", id + "security", new UpdatePouringOrderRecordSecurityDto { SecurityState = Failed, Recipe = "C35" });

            // The quality fields still name the inspector after admin's security check, because
            // each check stamps only its own user fields.
            Assert.Equal((Passed, InspectorId, "inspector", Failed, "C35", AdminId, "admin"),
                (order.QualityState, order.QualityUserId, order.QualityUserName, order.SecurityState, order.Recipe, order.SecurityUserId, order.SecurityUserName));
            Assert.NotNull(order.QualityTime);

            // Both states are now set on A1, so it moves to Finished while B2 stays a task.
            Assert.Equal(("1:A1", "1:B2"), (await ListAsync("?QueryType=Finished"), await ListAsync("?QueryType=Task")));
        }

        [Fact]
        public async Task Deletes_then_answers_not_found()
        {
            var id = await CreateAsync("A1");

            (await SendAsync("admin", "DELETE", id)).EnsureSuccessStatusCode();

            // The host's middleware turns the failed lookup's KeyNotFoundException into a 404.
            Assert.Equal(NotFound, (await SendAsync("admin", "GET", id)).StatusCode);
        }
    }
}
