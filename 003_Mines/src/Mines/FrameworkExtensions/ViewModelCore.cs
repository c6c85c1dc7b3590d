/*
 * Ties a view model to its view: the constructor stores the view and, if it is not null, makes
 * this instance its DataContext, and RaisePropertyChanged tells PropertyChanged subscribers which
 * property changed.
 */
using System.ComponentModel;

namespace Mines.FrameworkExtensions
{
    public interface IView
    {
        object DataContext { get; set; }
    }

    public class ViewModelCore<ViewType> : INotifyPropertyChanged where ViewType: IView
    {
        public const string CLASS_NAME = "ViewModelCore"; 

        private ViewType _view;
        public ViewType View
        {
            get
            {
                return _view;
            }
        }

        public ViewModelCore(ViewType view)
        {
            _view = view;
            if (_view != null)
                _view.DataContext = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            // The local copy keeps a handler that unsubscribes between the null check and the call
            // from causing a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
