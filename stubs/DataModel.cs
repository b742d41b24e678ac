// Stand-in for Way.Lib's DataModel, the base of the SysDB DTOs and of MMCSSConfirmWindowModel,
// which no registry serves: only the members that they call.
using System.ComponentModel;

namespace Way.Lib
{
    public class DataModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        protected void OnPropertyChanged(string name, object oldValue, object newValue)
        {
            OnPropertyChanged(name);
        }
    }
}
