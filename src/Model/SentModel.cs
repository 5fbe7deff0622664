/*
 * One example sentence from a lookup, holding the original text and its translation, each raising
 * PropertyChanged when set.
 */
namespace EternalDict.Model
{
    public class SentModel : PropertyChangedBase
    {
        private string _orig;
        public string Orig
        {
            get { return _orig; }
            set { _orig = value; this.NotifyPropertyChanged(p => p.Orig); }
        }

        private string _trans;
        public string Trans
        {
            get { return _trans; }
            set { _trans = value; this.NotifyPropertyChanged(p => p.Trans);}
        }

    }
}
