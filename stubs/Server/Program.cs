// Stands in for the solar web service that the app reaches at GlobalDeclare.RootUrl.
//
// A replacement of the solar web service for development and tests. It answers the app's handlers
// and pages under /SolarDataDevelopment/ from the small data file data.json (users, stations,
// inverters, readings dated by days before today, events), computing every answer from the data
// and the query. The app reaches it as an HTTP proxy, so requests may arrive in proxy form; only
// the path is routed, whatever the host.
//
//   dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080 [--data-file FILE] [--hour N]
//   http_proxy=http://127.0.0.1:5080 dotnet run --project stubs/Phone
//
// Tests build it in-process: SolarServer.Build(new[] { "--urls", "http://127.0.0.1:0" }).
DalriNo.Server.SolarServer.Build(args).Run();
