using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using EternalDict.Model;
using EternalDict.ViewModel;
using Xunit;

namespace EternalDict.Tests
{
    /// <summary>
    /// Starts the dictionary service's stand-in on 127.0.0.1 and makes it the client's proxy.
    /// </summary>
    public class DictServiceFixture : IDisposable
    {
        private readonly Process _service;

        public DictServiceFixture()
        {
            var dll = Path.Combine(AppContext.BaseDirectory, "DictService.dll");
            // Port 0 in the URL lets the operating system pick a free port, so the real address is
            // known only from the service's output.
            _service = Process.Start(new ProcessStartInfo("dotnet")
            {
                ArgumentList = { dll, "--urls", "http://127.0.0.1:0" },
                RedirectStandardOutput = true
            });
            string line;
            while (!(line = _service.StandardOutput.ReadLine()).Contains("Now listening on: ")) { }
            WebRequest.DefaultWebProxy = new WebProxy(line.Substring(line.IndexOf("http://")));
        }

        public void Dispose()
        {
            _service.Kill();
        }
    }

    public class DictViewModelTests : IClassFixture<DictServiceFixture>
    {
        /// <summary>
        /// xUnit builds a new test class instance for each test, so every test starts with a fresh
        /// view model while sharing one service.
        /// </summary>
        private readonly DictViewModel dvm = new DictViewModel();

        [Fact]
        public void LookUpShowsEveryFieldAndSentence()
        {
            Program.LookUp(dvm, "hello");
            Assert.Equal("hello", dvm.Dm.Key);
            Assert.Equal("[hə'ləu]", dvm.Dm.Pron);
            Assert.Equal("ec", dvm.Dm.Lang);
            Assert.Equal("int. 喂；哈罗；你好", dvm.Dm.Def);
            Assert.Equal("http://api.dict.cn/mp3/hello.mp3", dvm.Dm.Audio);
            Assert.Equal(new[] { "Hello, how are you?|你好，你好吗？", "She said hello to everyone in the room.|她向屋里的每个人问好。" },
                dvm.Dm.SentCollection.Select(s => s.Orig + "|" + s.Trans));
        }

        [Fact]
        public void WordNotInListShowsNotFoundAndNoSentences()
        {
            // Looking up "hello" first gives the model sentences, so the empty list after "zzz"
            // shows they were cleared.
            Program.LookUp(dvm, "hello");
            Program.LookUp(dvm, "zzz");
            Assert.Equal("未找到该单词的释义", dvm.Dm.Def);
            Assert.Empty(dvm.Dm.SentCollection);
        }

        [Fact]
        public void WordWithoutPronShowsNoneAndNoAudio()
        {
            Program.LookUp(dvm, "eternal");
            Assert.Equal("[无]", dvm.Dm.Pron);
            Assert.Equal("", dvm.Dm.Audio);
        }

        [Fact]
        public void WordWithSpaceAndAmpersandArrivesWhole()
        {
            Program.LookUp(dvm, "rock & roll");
            Assert.Equal("rock & roll", dvm.Dm.Key);
            Assert.Equal("n. 摇滚乐", dvm.Dm.Def);
        }

        [Fact]
        public void FailedRequestLeavesDmAsItWas()
        {
            Program.LookUp(dvm, "hello");
            var proxy = WebRequest.DefaultWebProxy;
            // Nothing listens on port 1, so the request fails.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try
            {
                Program.LookUp(dvm, "eternal");
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
            Assert.Equal("hello", dvm.Dm.Key);
            Assert.Equal("[hə'ləu]", dvm.Dm.Pron);
            Assert.Equal(2, dvm.Dm.SentCollection.Count);
        }
    }

    public class PropertyChangedBaseTests
    {
        [Fact]
        public void NotifyRaisesMemberNameAndRejectsOtherLambdas()
        {
            var dm = new DictModel();
            var names = new List<string>();
            dm.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            dm.Key = "hello";
            Assert.Equal(new[] { "Key" }, names);
            // Only a lambda that names a single member is accepted, and a concatenation of two
            // members throws.
            Assert.Throws<ArgumentException>(() => dm.NotifyPropertyChanged(p => p.Key + p.Def));
        }
    }
}
