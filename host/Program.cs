/*
 * Builds the web host, initializes the module, adds middleware that turns refused permissions and
 * unknown ids into JSON errors, and maps each app service onto minimal-API routes under /api/app.
 * The local functions MapReadOnly and MapCrud register the standard get, list, create, update and
 * delete routes and return the route group, to which the service-specific routes are then added.
 * List endpoints bind their request DTO from the query string through configuration binding rather
 * than the minimal-API binder, so filter fields such as ClientId or StartTime arrive as plain
 * query keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization;
using Zalvotia.Ics.AsphaltMixingStation;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

var builder = WebApplication.CreateBuilder(args);
var application = builder.Services.AddApplication<AsphaltMixingStationHttpApiHostModule>();
var app = builder.Build();
// Must run before the first request so the database exists and the permission names are granted.
application.Initialize(app.Services);

// A refused permission answers 403 and an unknown id 404, with ABP's error body.
app.Use(async (context, next) =>
{
    try
    {
        // Only the two exception types below are caught. Anything else propagates to the server's
        // default handling.
        await next(context);
    }
    catch (Exception e) when (e is AbpAuthorizationException or KeyNotFoundException)
    {
        // An authorization failure gives 403, and a missing entity, for example a Get with an id
        // that has no row, gives 404.
        context.Response.StatusCode = e is AbpAuthorizationException ? StatusCodes.Status403Forbidden : StatusCodes.Status404NotFound;
        await context.Response.WriteAsJsonAsync(new { error = new { message = e.Message } });
    }
});

// Routes follow ABP's auto API convention: /api/app/<service name in kebab case>/...
MapCrud<IAsphaltMixingStationAlarmSettingAppService, AsphaltMixingStationAlarmSettingDto, CreateUpdateAsphaltMixingStationAlarmSettingDto>("asphalt-mixing-station-alarm-setting")
    .MapGet("all-list", (IAsphaltMixingStationAlarmSettingAppService service) => service.GetAllListAsync());
// The client routes have the same shape as the alarm-setting routes. Only the service and DTO
// types differ.
MapCrud<IAsphaltMixingStationClientAppService, AsphaltMixingStationClientDto, CreateUpdateAsphaltMixingStationClientDto>("asphalt-mixing-station-client")
    .MapGet("all-list", (IAsphaltMixingStationClientAppService service) => service.GetAllListAsync());

// Records are read-only over HTTP apart from closing. Their list DTO adds client, time range and
// OnlyAlarm filters.
var records = MapReadOnly<IAsphaltMixingStationRecordAppService, AsphaltMixingStationRecordDto, AsphaltMixingStationRecordPagedAndSortedResultRequestDto>("asphalt-mixing-station-record");
records.MapGet("qty-report", (IAsphaltMixingStationRecordAppService service) => service.GetQtyReportAsync());
// Both times are required simple parameters, so a request missing either fails binding with 400
// before the service runs.
records.MapGet("price-report", (DateTime startTime, DateTime endTime, IAsphaltMixingStationRecordAppService service) => service.GetPriceReportAsync(startTime, endTime));
records.MapGet("day-report-list", (IAsphaltMixingStationRecordAppService service) => service.GetDayReportListAsync());
// The route's guid constraint means a malformed id matches no route, and the close input is read
// from the JSON body.
records.MapPost("{id:guid}/close", (Guid id, CloseAsphaltMixingStationRecordDto input, IAsphaltMixingStationRecordAppService service) => service.CloseAsync(id, input));
// FromQuery is used here so the filter DTO binds from query keys the same way as the plain list.
records.MapGet("alarm-list", (HttpContext context, IAsphaltMixingStationRecordAppService service) =>
    service.GetAlarmListAsync(FromQuery<AsphaltMixingStationRecordPagedAndSortedResultRequestDto>(context)));
// clientId is a simple parameter not in the route, so it is read from the query string, not the
// body.
records.MapPost("refresh-alarm-state", (Guid clientId, IAsphaltMixingStationRecordAppService service) => service.RefreshAlarmStateAsync(clientId));

// The plain paged DTO is enough here. The extra all-list route takes recordId from the query
// string.
MapReadOnly<IAsphaltMixingStationDetailAppService, AsphaltMixingStationDetailDto, PagedAndSortedResultRequestDto>("asphalt-mixing-station-detail")
    .MapGet("all-list", (Guid recordId, IAsphaltMixingStationDetailAppService service) => service.GetAllListAsync(recordId));

// The report service is not a CRUD service, so its group gets only these explicit routes.
var reports = app.MapGroup("/api/app/asphalt-mixing-station-report");
reports.MapGet("detail-report-list", (HttpContext context, IAsphaltMixingStationReportAppService service) =>
    service.GetDetailReportListAsync(FromQuery<AsphaltMixingStationDetailReportRequestDto>(context)));
reports.MapGet("hours-report-list", (IAsphaltMixingStationReportAppService service) => service.GetHoursReportListAsync());
reports.MapGet("days-report-list", (IAsphaltMixingStationReportAppService service) => service.GetDaysReportListAsync());
reports.MapGet("months-report-list", (IAsphaltMixingStationReportAppService service) => service.GetMonthsReportListAsync());
reports.MapGet("asphalt-content-report-list", (IAsphaltMixingStationReportAppService service) => service.GetAsphaltContentReportListAsync());
// type is a required query value and is passed through to the service as given.
reports.MapGet("overproof-report-list", (string type, IAsphaltMixingStationReportAppService service) => service.GetOverproofReportListAsync(type));

app.Run();

// A local function that captures app. Every call above runs before app.Run, which blocks until
// shutdown.
RouteGroupBuilder MapReadOnly<TService, TDto, TGetListInput>(string name)
    where TService : IReadOnlyAppService<TDto, Guid, TGetListInput>
    where TGetListInput : new()
{
    var group = app.MapGroup("/api/app/" + name);
    // The guid constraint makes a non-Guid segment match no route, giving 404 without reaching the
    // service.
    group.MapGet("{id:guid}", (Guid id, TService service) => service.GetAsync(id));
    group.MapGet("", (HttpContext context, TService service) => service.GetListAsync(FromQuery<TGetListInput>(context)));
    return group;
}

RouteGroupBuilder MapCrud<TService, TDto, TInput>(string name)
    where TService : ICrudAppService<TDto, Guid, PagedAndSortedResultRequestDto, TInput, TInput>
{
    // CRUD services list with the plain PagedAndSortedResultRequestDto, matching the constraint on
    // TService.
    var group = MapReadOnly<TService, TDto, PagedAndSortedResultRequestDto>(name);
    group.MapPost("", (TInput input, TService service) => service.CreateAsync(input));
    group.MapPut("{id:guid}", (Guid id, TInput input, TService service) => service.UpdateAsync(id, input));
    group.MapDelete("{id:guid}", (Guid id, TService service) => service.DeleteAsync(id));
    return group;
}

// Binds a request DTO from the query string, names in any case; what is not given keeps its default.
static T FromQuery<T>(HttpContext context) where T : new()
{
    // Each query key becomes a configuration key, and configuration keys match properties
    // case-insensitively. A repeated key is joined with commas by StringValues.ToString.
    var query = context.Request.Query.Select(q => KeyValuePair.Create(q.Key, q.Value.ToString()));
    // Get<T> returns null when no key binds, for example on an empty query string, hence the
    // fallback to a default instance.
    return new ConfigurationBuilder().AddInMemoryCollection(query).Build().Get<T>() ?? new T();
}
