using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

// A page of the site served on 127.0.0.1:8080 as a browser holds it; Html is the answer with entities decoded.
public class Trang
{
    public string Url, Html, Loai, Tep;

    public static Trang Mo(string url)
    {
        return Tai(url, null);
    }

    // Posts the form back: its hidden fields (__VIEWSTATE, __EVENTVALIDATION, ...) and the name, value pairs given.
    public Trang Gui(params string[] truong)
    {
        var f = new List<string>();
        // Only hidden inputs written in exactly this attribute order are posted back.
        foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            f.Add(m.Groups[1].Value + "=" + WebUtility.UrlEncode(m.Groups[2].Value));
        // Fields are read in name, value pairs, so an odd count throws IndexOutOfRangeException.
        for (int i = 0; i < truong.Length; i += 2)
            f.Add(truong[i] + "=" + WebUtility.UrlEncode(truong[i + 1]));
        // The form always goes back to the Url the page came from.
        return Tai(Url, string.Join("&", f));
    }

    static Trang Tai(string url, string form)
    {
        using (var wc = new WebClient())
        {
            byte[] b;
            if (form == null)
                b = wc.DownloadData("http://127.0.0.1:8080/" + url);
            else
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // ASCII suffices because every value is URL-encoded first.
                b = wc.UploadData("http://127.0.0.1:8080/" + url, Encoding.ASCII.GetBytes(form));
            }
            // Every body, RTF and PDF included, is read as UTF-8 and then HTML-decoded.
            return new Trang { Url = url, Html = WebUtility.HtmlDecode(Encoding.UTF8.GetString(b)),
                Loai = wc.ResponseHeaders["Content-Type"], Tep = wc.ResponseHeaders["Content-Disposition"] };
        }
    }
}
