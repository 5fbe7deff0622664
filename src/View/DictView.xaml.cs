/*
 * Code-behind for the lookup view. It owns one DictViewModel and sets it as the DataContext once
 * loaded. The lookup button passes the trimmed word to QueryWord, and the play button plays the
 * audio element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using EternalDict.ViewModel;

namespace EternalDict.View
{
    public partial class DictView : UserControl
    {
        private DictViewModel dvm = new DictViewModel();
        public DictView()
        {
            InitializeComponent(); 
            Loaded += new RoutedEventHandler(Dict_Loaded);
            mp3Audio.CurrentStateChanged+=new RoutedEventHandler(mp3Audio_CurrentStateChanged);
            // Stopping when playback ends returns the media to its start, so the play button can
            // play it again.
            mp3Audio.MediaEnded += new RoutedEventHandler((sender, e) => { mp3Audio.Stop(); });
        }

        private void Dict_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = dvm;
        }

        private void mp3Audio_CurrentStateChanged(object sender, RoutedEventArgs e)
        {
            MediaElement mediaElement = sender as MediaElement;
            // The play button is enabled only while the media element has a source.
            this.btnPlay.IsEnabled = mediaElement.Source != null;  
        }

        private void btnLookUp_Click(object sender, RoutedEventArgs e)
        {
            dvm.QueryWord(txtWord.Text.Trim());  
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            mp3Audio.Play();  
        }

    }
}
