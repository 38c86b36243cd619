<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Import Namespace="Norsarex.WebMenu.Mvc" %>
<!DOCTYPE html>
<html>
<head>
    <title>Norsarex WebMenu for ASP.NET MVC - Sample</title>
</head>
<body>
    <%-- IncludeScript writes the shared client script and document.write calls for the style and menu;
         "</" is written as "<\/" so that no closing tag inside those strings ends this script block. --%>
    <script type="text/javascript"><%= Html.Norsarex_WebMenu()
        .IncludeScript(true)
        .UserAgent(Request.UserAgent)
        .GeneratedPrefix("SampleMenu")
        .MenuBar(bar => bar.DisplayMode(DisplayModeConstants.Horizontal).HoverColor("#c0c0ff"))
        .ItemFont(font => font.Family("Verdana").Size("12px").Color("#000000"))
        .ButtonFont(font => font.Family("Verdana").Size("12px").Weight("bold"))
        .Groups(groups =>
        {
            groups.Add().ID("File").Caption("File").Items(items =>
            {
                items.Add().ID("New").Caption("New").URL("#new");
                items.Add().ID("Open").Caption("Open").URL("#open");
                items.Add().ID("Recent").Caption("Recent").Group(recent => recent.Add().ID("RecentFiles").Items(recentItems =>
                {
                    recentItems.Add().ID("Report").Caption("Report.txt").URL("#report");
                    recentItems.Add().ID("Notes").Caption("Notes.txt").URL("#notes");
                }));
            });
            groups.Add().ID("Help").Caption("Help").Items(items =>
            {
                items.Add().ID("Contents").Caption("Contents").URL("#contents");
                items.Add().ID("About").Caption("About").URL("#about");
            });
        })
        .RenderControl().ToHtmlString().Replace("</", "<\\/") %></script>
</body>
</html>
