/*
 * Base view model that attaches itself to a view as that view's DataContext and notifies bindings
 * of property changes by name.
 */
using System.ComponentModel; // INotifyPropertyChanged inherit

namespace XrwXAML {
  public class ViewModelCore<ViewType> : INotifyPropertyChanged
    where ViewType : IView {
    ViewType _view;
    public event PropertyChangedEventHandler PropertyChanged;
    public ViewModelCore(ViewType view) {
      // A null view leaves View at its default and no DataContext is assigned.
      if (view != null) {
        View = view;
      }

    }
    public void RaisePropertyChanged(string propertyName) {
      // Raising with no subscribers does nothing.
      if (PropertyChanged != null) {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }

    }
    public ViewType View {
      get {
        return _view;
      }
      private set {
        if (value != null) {
          _view = value;
          _view.DataContext = this;
        }

      }
    }
  }
}
