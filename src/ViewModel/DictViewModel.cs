/*
 * Fetches a word's entry from a remote dictionary web service and copies it into one shared
 * DictModel. QueryWord starts an asynchronous download with a new WebClient. The completion
 * handler then parses the returned XML into Dm, whose change notifications update whatever is
 * bound to it.
 */
using System;
using System.Net;
using System.Linq;
using System.Xml.Linq;
using EternalDict.Model;
using System.Collections.ObjectModel;


namespace EternalDict.ViewModel
{
    public class DictViewModel
    {
        private string _wordToQuery;
        private WebClient _client;

        private DictModel _dm;
        public DictModel Dm
        {
            get { return _dm; }
            set { _dm = value; }
        }   

        public DictViewModel()
        {
            this._dm = new Model.DictModel();
        }  

        public void QueryWord(string wordToQuery)
        {
            _wordToQuery = wordToQuery;

            // The word is percent-escaped, so "ice cream" is sent as ice%20cream; a null word
            // sends an empty query.
            var url = string.Format(@"http://api.dict.cn/ws.php?utf8=true&q={0}", Uri.EscapeDataString(_wordToQuery ?? string.Empty));
            var client = new WebClient();
            // Each query replaces _client, which the completion handler compares against the
            // sender.
            _client = client;
            client.DownloadStringAsync(new Uri(url));
            client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(client_DownloadStringCompleted);
        }

        private void client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // On a failed request nothing is updated, so the previous result stays on screen; a reply
            // to an earlier lookup than the latest is dropped, as _wordToQuery names the latest.
            if (e.Error == null && sender == _client)
            {
                ParseXml(e.Result);
            }
        }

        private void ParseXml(string stringToParse)
        {
            // A malformed reply makes Parse throw out of the completion handler.
            var doc = XDocument.Parse(stringToParse);
            var dictRoot = doc.Root; 

            // SingleOrDefault yields null when the element is absent, which maps to an empty or
            // placeholder value below; it throws if the element appears more than once.
            var xAudio = dictRoot.Elements().Where(p => p.Name == "audio").SingleOrDefault();
            // The def element is required: if it is missing, Element returns null and reading
            // Value throws.
            var def = dictRoot.Element("def").Value;
            var xLang = dictRoot.Elements().Where(p => p.Name == "lang").SingleOrDefault();
            var xPron = dictRoot.Elements().Where(p => p.Name == "pron").SingleOrDefault();
            this.Dm.Audio = xAudio == null ? string.Empty : xAudio.Value;
            // The service's "Not Found" text is replaced by a fixed not-found message.
            this.Dm.Def = def.Equals("Not Found") ? "未找到该单词的释义" : def;
            this.Dm.Key = _wordToQuery;
            this.Dm.Lang = xLang == null ? string.Empty : xLang.Value;
            this.Dm.Pron = xPron == null ? "无" : xPron.Value;

            var xSent = dictRoot.Elements().Where(p => p.Name == "sent"); 
            if (xSent !=null)
            {
                
                // A new collection is built on every parse, so sentences from the previous word
                // are not kept; each sent element must contain orig and trans children.
                this.Dm.SentCollection = new ObservableCollection<SentModel>() ; 
                foreach(var s in xSent)
                {
                    var orig = s.Element("orig").Value;
                    var trans = s.Element("trans").Value;
                    var sm = new SentModel();
                    sm.Orig = orig;
                    sm.Trans = trans;
                    Dm.SentCollection.Add(sm);
                }  
            } 
            
        }

    }
}
