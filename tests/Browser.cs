using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Xunit;

/// <summary>
/// One browser session on the served site: signs in through the stand-in, then posts the page's
/// form back as a browser does, with its hidden fields and the current values of its controls.
/// </summary>
public class Browser
{
    const string Prefix = "ctl00$MainContent$";
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/")
    };

    public HttpResponseMessage Response;
    public string Html;

    public Browser(string college = "13", string user = "U1", string singleUser = "True", string group = "0")
    {
        Send("stubs/signin.aspx", new Dictionary<string, string>
        {
            { "collegecode", college }, { "usercode", user }, { "single_user", singleUser }, { "group_code", group }
        });
        Assert.True(Response.IsSuccessStatusCode, Html);
    }

    void Send(string path, Dictionary<string, string> fields)
    {
        Response = http.PostAsync(path, new FormUrlEncodedContent(fields)).Result;
        Html = Response.Content.ReadAsStringAsync().Result;
    }

    /// <summary>What the page method answers for the prefix, as the suggestion list asks it.</summary>
    public string[] Suggest(string method, string prefix)
    {
        string body = new JavaScriptSerializer().Serialize(new { prefixText = prefix });
        HttpResponseMessage answer = http.PostAsync("hrmod_fullandfinalsettlement.aspx/" + method,
            new StringContent(body, Encoding.UTF8, "application/json")).Result;
        string json = answer.Content.ReadAsStringAsync().Result;
        Assert.True(answer.IsSuccessStatusCode, json);
        string[] d = new JavaScriptSerializer().Deserialize<Dictionary<string, string[]>>(json)["d"];
        return d.OrderBy(s => s, StringComparer.Ordinal).ToArray();
    }

    /// <summary>
    /// Posts the form with target as __EVENTTARGET (blank for a button, which is given among the
    /// changes); changes are pairs of control id and value, a null value leaving the field out.
    /// </summary>
    public void Post(string target, params string[] changes)
    {
        PostEvent(target, "", changes);
    }

    /// <summary>Posts target with an event argument, as __doPostBack(target, argument) does.</summary>
    public void PostEvent(string target, string argument, params string[] changes)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
        {
            string type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
            if (name == null || type == "submit" || type == "image") continue;
            if (type == "checkbox" && Attribute(input.Value, "checked") == null) continue;
            fields[name] = Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match select in Regex.Matches(Html, "<select [^>]*>.*?</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Value, "<option [^>]*>").Cast<Match>().Select(m => m.Value).ToList();
            string chosen = options.FirstOrDefault(o => o.Contains("selected=")) ?? options.FirstOrDefault();
            if (chosen != null) fields[Attribute(select.Value, "name")] = Attribute(chosen, "value");
        }
        for (int i = 0; i < changes.Length; i += 2)
        {
            fields.Remove(Prefix + changes[i]);
            // A ticked box sends its value attribute, as a browser does.
            string value = changes[i + 1] == "on" ? Attribute(Input(changes[i]), "value") ?? "on" : changes[i + 1];
            if (value != null) fields[Prefix + changes[i]] = value;
        }
        fields["__EVENTTARGET"] = target == "" ? "" : Prefix + target;
        fields["__EVENTARGUMENT"] = argument;
        Send(Response.RequestMessage.RequestUri.AbsolutePath, fields);
    }

    string Input(string id)
    {
        return Regex.Match(Html, "<input [^>]*name=\"" + Regex.Escape(Prefix + id) + "\"[^>]*>").Value;
    }

    public string Value(string id)
    {
        return Attribute(Input(id), "value") ?? "";
    }

    public bool Checked(string id)
    {
        return Attribute(Input(id), "checked") != null;
    }

    /// <summary>The "value=text" items of a drop-down list, or the texts of a check box list.</summary>
    public string[] Items(string id)
    {
        string clientId = "ctl00_MainContent_" + id;
        Match select = Regex.Match(Html, "<select [^>]*id=\"" + clientId + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
        if (select.Success)
            return Regex.Matches(select.Groups[1].Value, "<option [^>]*value=\"([^\"]*)\"[^>]*>([^<]*)</option>").Cast<Match>()
                .Select(m => WebUtility.HtmlDecode(m.Groups[1].Value + "=" + m.Groups[2].Value)).ToArray();
        return Regex.Matches(Html, "<input id=\"" + clientId + "_(\\d+)\"[^>]*/><label for=\"[^\"]*\">([^<]*)</label>").Cast<Match>()
            .Select(m => WebUtility.HtmlDecode(m.Groups[2].Value)).ToArray();
    }

    static string Attribute(string tag, string name)
    {
        Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }
}
