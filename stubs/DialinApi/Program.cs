// Stand-in for the dial-in web service that APIManager calls. It serves a user's PIN and each
// country's national and international dial-in texts from dialin.json (DE has no international text,
// which answers 404). start.sh runs it.
using System.Text.Json;

var countries = JsonSerializer.Deserialize<Dictionary<string, Country>>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dialin.json")),
    new JsonSerializerOptions { PropertyNameCaseInsensitive = true })!;

var app = WebApplication.Create(args);

app.MapGet("/pin/{country}/{email?}", (string country, string? email) =>
{
    if (!countries.TryGetValue(country, out var known))
        return Results.NotFound();
    if (email == null || !known.Users.TryGetValue(email, out var user))
        return Results.Json(new { message = "Unknown email address for " + country });
    return Results.Json(new { pin = user.Pin, code = user.Code, message = "" });
});

app.MapGet("/text/{country}/{kind}", (string country, string kind) =>
{
    if (!countries.TryGetValue(country, out var known))
        return Results.NotFound();
    var content = kind switch { "national" => known.National, "international" => known.International, _ => null };
    return content == null ? Results.NotFound() : Results.Json(new { content, code = country + "-" + kind });
});

app.Run();

record User(string Pin, string Code);

record Country(string National, string International, Dictionary<string, User> Users);
