// Stand-in for the dictionary web service at api.dict.cn, which can't be reached here. The client
// is pointed at it as its HTTP proxy; it answers GET /ws.php?q=WORD from the word list in
// words.xml beside it, and a word not in the list gets def "Not Found".
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace EternalDict.Stubs
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var words = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "words.xml")).Root.Elements("dict").ToList();
            var app = WebApplication.Create(args);
            app.MapGet("/ws.php", (HttpRequest request) =>
            {
                string q = request.Query["q"];
                var dict = words.FirstOrDefault(d => string.Equals(d.Element("key").Value, q, StringComparison.OrdinalIgnoreCase))
                    ?? new XElement("dict", new XElement("key", q), new XElement("def", "Not Found"));
                return Results.Text(dict.ToString(), "text/xml", Encoding.UTF8);
            });
            app.Run();
        }
    }
}
