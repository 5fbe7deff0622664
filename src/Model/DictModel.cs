/*
 * Holds one dictionary lookup result for data binding. Each setter stores its value and raises
 * PropertyChanged with the property's name through the expression-based helper, so a bound view
 * refreshes on every assignment.
 */
using System.Collections.ObjectModel;

namespace EternalDict.Model
{
    public class DictModel : PropertyChangedBase
    {
        private string _key;
        public string Key
        {
            get { return _key; }
            set { _key = value; this.NotifyPropertyChanged(p => p.Key); }
        }

        private string _lang;
        public string Lang
        {
            get { return _lang; }
            set { _lang = value; this.NotifyPropertyChanged(p => p.Lang); }
        }

        private string _audio;
        public string Audio
        {
            get { return _audio; }
            set { _audio = value; this.NotifyPropertyChanged(p => p.Audio); }
        }

        private string _pron;
        public string Pron
        {
            // The stored pronunciation is wrapped in brackets when read: "abc" reads as "[abc]",
            // and null reads as an empty string.
            get { return _pron==null? string.Empty : string.Format("[{0}]",_pron); }
            set { _pron = value; this.NotifyPropertyChanged(p => p.Pron); }
        }

        private string _def;
        public string Def
        {
            get { return _def; }
            set { _def = value; this.NotifyPropertyChanged(p => p.Def); }
        }

        private ObservableCollection<SentModel> _sentCollection;
        public ObservableCollection<SentModel> SentCollection
        {
            get { return _sentCollection; }
            // Assigning a new collection raises a change for SentCollection, while adding items to
            // the current one raises only the collection's own events.
            set { _sentCollection = value; this.NotifyPropertyChanged(p => p.SentCollection); }
        }

    }
}
