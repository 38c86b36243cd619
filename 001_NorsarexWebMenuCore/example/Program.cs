using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Norsarex.WebMenu.Core;

// The host's part: per request, a WebMenu told the browser's user agent and filled from menu.xml,
// put into a page. Start from the repository root with
//   dotnet run --project 001_NorsarexWebMenuCore/example -- --urls http://127.0.0.1:5080
WebApplication app = WebApplication.CreateBuilder(args).Build();
string menuFile = Path.Combine(AppContext.BaseDirectory, "menu.xml");

app.MapGet("/", (HttpRequest request) =>
{
    WebMenu menu = new WebMenu();
    menu.UserAgent = request.Headers.UserAgent.ToString();
    menu.LoadXml(menuFile);
    // RenderControl writes the styles, the markup and the menu's own script, which registers with
    // the shared client script only if that is already on the page: so it goes in the head.
    string sharedScript = "";
    if (menu.DetectedBrowser == GenerateConstants.ModernDHTML)
    {
        sharedScript = "<script type=\"text/javascript\">" + menu.GenerateJavaScript(GenerateConstants.ModernDHTML) + "</script>\r\n";
    }
    string page = "<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\">\r\n"
        + "<title>Norsarex WebMenu for ASP.NET Core - Example</title>\r\n" + sharedScript
        + "</head>\r\n<body>\r\n" + menu.RenderControl().ToString() + "\r\n</body>\r\n</html>\r\n";
    return Results.Content(page, "text/html; charset=utf-8");
});

app.Run();
