using System.Net;
using System.Text;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

/// <summary>
/// Drives the running site as a browser would: cookies kept, redirects followed, and Web Forms postbacks
/// made from the page's own form (view state fields and every input's current value, then the changes).
/// </summary>
public class Browser
{
    public static readonly string Site = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080";

    readonly HttpClient http;
    public CookieContainer Cookies { get; } = new CookieContainer();
    public HttpStatusCode Status { get; private set; }
    public Uri Url { get; private set; }
    public string Html { get; private set; } = "";
    public byte[] Body { get; private set; } = Array.Empty<byte>();
    public string ContentType { get; private set; } = "";
    public IHtmlDocument Doc { get; private set; }

    public Browser()
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true })
        {
            BaseAddress = new Uri(Site),
            Timeout = TimeSpan.FromSeconds(120),
        };
    }

    /// <summary>A 1x1 PNG image for uploads.</summary>
    public static readonly byte[] Png = Convert.FromBase64String(
        "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

    /// <summary>A browser signed in to the admin panel with the schema's account.</summary>
    public static Browser AdminLogin() =>
        new Browser().Get("/LordeRex/login").Click("btnLogin", new { txtUserName = "admin", txtPassword = "Admin@123" });

    public Browser Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>Posts the current page's form back, with the changed fields, as the named button would.</summary>
    public Browser Click(string button, object fields = null, params (string Name, string FileName, byte[] Data)[] files)
        => Postback(Values(fields).Append(new(button, Doc.QuerySelector($"[name='{button}']")?.GetAttribute("value") ?? "")), files);

    /// <summary>Follows a LinkButton as its href's __doPostBack does.</summary>
    public Browser Follow(IElement link) =>
        PostEvent(System.Text.RegularExpressions.Regex.Match(link.GetAttribute("href"), @"__doPostBack\('([^']+)'").Groups[1].Value);

    /// <summary>Posts the form back as a LinkButton, a GridView command or an AutoPostBack list does.</summary>
    public Browser PostEvent(string target, string argument = "", object fields = null)
        => Postback(Values(fields).Append(new("__EVENTTARGET", target)).Append(new("__EVENTARGUMENT", argument)), new (string, string, byte[])[0]);

    /// <summary>
    /// Runs the page's script function (as a button's onclick does) over the page's fields: document.querySelector finds
    /// the element, with its value and whether it is disabled. Returns what the function returns.
    /// </summary>
    public bool CallScript(string function)
    {
        var engine = new Jint.Engine();
        engine.SetValue("alert", new Action<string>(_ => { }));
        engine.SetValue("document", new ScriptDocument(Doc));
        engine.Execute(Doc.Scripts.First(s => s.Text.Contains("function " + function + "(")).Text);
        return (bool)engine.Evaluate(function + "()").ToObject();
    }

    public record ScriptField(string value, bool disabled);
    public record ScriptDocument(IHtmlDocument Doc)
    {
        public ScriptField querySelector(string selector) => Doc.QuerySelector(selector) is IElement e
            ? new ScriptField(e is IHtmlTextAreaElement t ? t.Value : e.GetAttribute("value") ?? "", e.HasAttribute("disabled")) : null;
    }

    /// <summary>The value of an input or the text of a select's chosen option, by its name's end.</summary>
    public string Field(string nameEnd)
    {
        var e = Doc.QuerySelector($"[name$='{nameEnd}']");
        return e is IHtmlSelectElement s ? s.SelectedOptions.FirstOrDefault()?.Value : e is IHtmlTextAreaElement t ? t.Value : e?.GetAttribute("value");
    }

    /// <summary>The full name of the one form field whose name ends with the given text.</summary>
    public string Name(string nameEnd) => Doc.QuerySelectorAll($"[name$='{nameEnd}']").Single().GetAttribute("name");

    public string Text(string idEnd) => Doc.QuerySelector($"[id$='{idEnd}']")?.TextContent.Trim();

    static IEnumerable<KeyValuePair<string, string>> Values(object fields) =>
        fields == null ? Enumerable.Empty<KeyValuePair<string, string>>()
        : fields is IEnumerable<KeyValuePair<string, string>> d ? d
        : fields.GetType().GetProperties().Select(p => new KeyValuePair<string, string>(p.Name, Convert.ToString(p.GetValue(fields))));

    Browser Postback(IEnumerable<KeyValuePair<string, string>> changes, (string Name, string FileName, byte[] Data)[] files)
    {
        var form = Doc.Forms.First();
        var values = new List<KeyValuePair<string, string>>();
        foreach (var e in form.Elements)
        {
            var name = e.GetAttribute("name");
            if (string.IsNullOrEmpty(name) || e.HasAttribute("disabled")) continue;
            switch (e)
            {
                case IHtmlInputElement i:
                    var type = (i.Type ?? "text").ToLowerInvariant();
                    if (type is "submit" or "button" or "image" or "file" or "reset") continue;
                    if ((type is "checkbox" or "radio") && !i.IsChecked) continue;
                    values.Add(new(name, (type is "checkbox" or "radio") && !i.HasAttribute("value") ? "on" : i.Value ?? ""));
                    break;
                case IHtmlSelectElement s:
                    var chosen = s.SelectedOptions.FirstOrDefault() ?? s.Options.FirstOrDefault();
                    if (chosen != null) values.Add(new(name, chosen.Value));
                    break;
                case IHtmlTextAreaElement t:
                    values.Add(new(name, t.Value));
                    break;
            }
        }
        foreach (var c in changes)
        {
            // A short name stands for the field whose name ends with it (master pages prefix the names).
            var full = values.Select(v => v.Key).Concat(form.Elements.Select(e => e.GetAttribute("name")).Where(n => n != null))
                .FirstOrDefault(n => n == c.Key || n.EndsWith("$" + c.Key)) ?? c.Key;
            values.RemoveAll(v => v.Key == full);
            if (c.Value != null) values.Add(new(full, c.Value));
        }
        var action = form.GetAttribute("action") ?? "";
        var target = new Uri(Url, string.IsNullOrEmpty(action) ? Url.AbsolutePath : action);
        HttpContent content;
        if (files.Length == 0)
            content = new FormUrlEncodedContent(values);
        else
        {
            var multi = new MultipartFormDataContent();
            foreach (var v in values) multi.Add(new StringContent(v.Value ?? "", Encoding.UTF8), v.Key);
            foreach (var f in files)
            {
                var full = form.Elements.Select(e => e.GetAttribute("name")).FirstOrDefault(n => n != null && (n == f.Name || n.EndsWith("$" + f.Name))) ?? f.Name;
                multi.Add(new ByteArrayContent(f.Data), full, f.FileName);
            }
            content = multi;
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, target) { Content = content });
    }

    Browser Send(HttpRequestMessage request)
    {
        using var response = http.Send(request);
        Status = response.StatusCode;
        Url = response.RequestMessage.RequestUri;
        ContentType = response.Content.Headers.ContentType?.MediaType ?? "";
        Body = response.Content.ReadAsByteArrayAsync().Result;
        Html = Encoding.UTF8.GetString(Body);
        Doc = new HtmlParser().ParseDocument(Html);
        return this;
    }
}
