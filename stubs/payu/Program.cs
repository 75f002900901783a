// Stand-in for the PayU payment gateway (stubs/payu). This is NOT PayU and takes no money: it is a small HTTP
// server for the site's /pay-now form. POST /_payment checks the request hash
// sha512(key|txnid|amount|productinfo|firstname|email|udf1..udf5||||||salt) and answers as the gateway does, with
// a page whose form posts back to the site: unpaid (status=failure to furl) unless a test approved the next
// payment with POST /approve-next, in which case status=success, txnid, bank_ref_num, mihpayid, ... go to surl.
// Nothing else approves a payment.
//
// Usage: payu --port 8085 --key KEY --salt SALT. Prints "listening on 127.0.0.1:PORT" when ready.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

static class Program
{
    static int approvals;

    static int Main(string[] args)
    {
        var opt = new Dictionary<string, string>();
        for (int i = 0; i + 1 < args.Length; i += 2) opt[args[i].TrimStart('-')] = args[i + 1];
        string port = opt.GetValueOrDefault("port", "8085"), key = opt.GetValueOrDefault("key", ""), salt = opt.GetValueOrDefault("salt", "");
        var listener = new HttpListener();
        // Plain HTTP on loopback, one request at a time, where the real gateway is reached over
        // HTTPS.
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        while (true)
        {
            var ctx = listener.GetContext();
            try { Answer(ctx, key, salt); }
            catch (Exception ex) { Console.WriteLine(ex); }
            finally { ctx.Response.Close(); }
        }
    }

    static void Answer(HttpListenerContext ctx, string key, string salt)
    {
        var path = ctx.Request.Url.AbsolutePath;
        if (ctx.Request.HttpMethod == "POST" && path == "/approve-next")
        {
            Interlocked.Increment(ref approvals);
            Write(ctx, 200, "text/plain", "the next payment will be approved");
            return;
        }
        if (ctx.Request.HttpMethod != "POST" || path != "/_payment")
        {
            Write(ctx, 404, "text/plain", "not found");
            return;
        }
        var f = Form(new StreamReader(ctx.Request.InputStream).ReadToEnd());
        string F(string name) => f.GetValueOrDefault(name, "");
        string expected = Sha512(string.Join("|", key, F("txnid"), F("amount"), F("productinfo"), F("firstname"), F("email"),
            F("udf1"), F("udf2"), F("udf3"), F("udf4"), F("udf5")) + "||||||" + salt);
        if (F("key") != key || !string.Equals(F("hash"), expected, StringComparison.OrdinalIgnoreCase))
        {
            // The real gateway shows the customer a checkout page to pay on. This stub answers the
            // form at once with the self-posting return page.
            Write(ctx, 400, "text/html", "<html><body><h1>Error</h1><p>Transaction failed due to incorrectly calculated hash parameter.</p></body></html>");
            return;
        }
        bool paid = Interlocked.CompareExchange(ref approvals, 0, 0) > 0 && Interlocked.Decrement(ref approvals) >= 0;
        string status = paid ? "success" : "failure";
        // Payment IDs and bank references are made up per answer and refer to no real payment.
        var back = new Dictionary<string, string>
        {
            ["mihpayid"] = paid ? "403993715" + Random.Shared.Next(100000, 999999) : "", ["mode"] = paid ? "CC" : "", ["status"] = status,
            ["key"] = key, ["txnid"] = F("txnid"), ["amount"] = F("amount"), ["productinfo"] = F("productinfo"), ["firstname"] = F("firstname"),
            ["email"] = F("email"), ["phone"] = F("phone"), ["udf1"] = F("udf1"), ["udf2"] = F("udf2"), ["udf3"] = F("udf3"), ["udf4"] = F("udf4"),
            ["udf5"] = F("udf5"), ["bank_ref_num"] = paid ? "BR" + DateTime.UtcNow.Ticks : "", ["bankcode"] = paid ? "CC" : "",
            ["bankcodeOrPaymentMode"] = paid ? "CC" : "", ["error_Message"] = paid ? "No Error" : "Payment not completed",
        };
        back["hash"] = Sha512(string.Join("|", salt, status, "", "", "", "", "", F("udf5"), F("udf4"), F("udf3"), F("udf2"), F("udf1"),
            F("email"), F("firstname"), F("productinfo"), F("amount"), F("txnid"), key));
        var html = new StringBuilder($"<html><body><form id='payuResponse' method='post' action='{WebUtility.HtmlEncode(paid ? F("surl") : F("furl"))}'>");
        foreach (var kv in back)
            html.Append($"<input type='hidden' name='{kv.Key}' value='{WebUtility.HtmlEncode(kv.Value)}' />");
        html.Append("<input type='submit' name='btnReturn' value='Return to the merchant' /></form>");
        html.Append("<script>document.getElementById('payuResponse').submit();</script></body></html>");
        Write(ctx, 200, "text/html", html.ToString());
    }

    static Dictionary<string, string> Form(string body)
    {
        var d = new Dictionary<string, string>();
        foreach (var pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string k = WebUtility.UrlDecode(eq < 0 ? pair : pair[..eq]), v = eq < 0 ? "" : WebUtility.UrlDecode(pair[(eq + 1)..]);
            d[k] = v;
        }
        return d;
    }

    static string Sha512(string text) => Convert.ToHexString(SHA512.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();

    static void Write(HttpListenerContext ctx, int code, string type, string text)
    {
        var bytes = Encoding.UTF8.GetBytes(text);
        ctx.Response.StatusCode = code;
        ctx.Response.ContentType = type + "; charset=utf-8";
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
    }
}
