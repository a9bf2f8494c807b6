/*
 * Models a named, described group of libraries for binding, with change notification from
 * ViewModelBase. IDataErrorInfo validation requires a name. DeepClone copies the group, recursing
 * into any public field that holds another Registar.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GalaSoft.MvvmLight;

namespace Elrivik.Model
{
  public class Registar : ViewModelBase, IDataErrorInfo
  {
    private ObservableCollection<Library> _libraries;
    private String _registarName;
    private String _registarDescription;

    public ObservableCollection<Library> Libraries
    {
      get { return _libraries; }
      set
      {
        _libraries = value;
        RaisePropertyChanged("Libraries");
      }
    }

    public Registar()
    {
      _libraries = new ObservableCollection<Library>();
    }

    public String RegistarName
    {
      get { return _registarName; }
      set
      {
        _registarName = value;
        RaisePropertyChanged("RegistarName");
      }
    }

    public String RegistarDescription
    {
      get { return _registarDescription; }
      set
      {
        _registarDescription = value;
        RaisePropertyChanged("RegistarDescription");
      }
    }

    /// <summary>
    /// MemberwiseClone copies fields shallowly, so the copy shares this instance's Libraries
    /// collection. GetFields without binding flags returns only public fields, and only those
    /// holding a Registar are replaced by a recursive clone.
    /// </summary>
    public Registar DeepClone()
    {
      Registar newCopy = (Registar)this.MemberwiseClone();
      Type t = newCopy.GetType();
      System.Reflection.FieldInfo[] fs = t.GetFields();
      foreach (System.Reflection.FieldInfo f in fs)
      {
        object o = f.GetValue(this);
        if (o is Registar)
        {
          Registar oldChild = (Registar)o;
          Registar newChild = oldChild.DeepClone();
          f.SetValue(newCopy, newChild);
        }
      }
      return newCopy;
    }

    /// <summary>
    /// Keeps the message from the most recent indexer lookup.
    /// </summary>
    [NonSerialized]
    private String _error;

    public String Error
    {
      get { return _error; }
      set { _error = value; }
    }

    /// <summary>
    /// Only "RegistarName" is checked: a null or empty name yields the message, and any other
    /// column yields null. Each call overwrites Error, so after a failing name check, querying
    /// "RegistarDescription" sets Error back to null.
    /// </summary>
    public String this[String columnName]
    {
      get
      {
        _error = null;
        String result = null;
        if (columnName == "RegistarName" && string.IsNullOrEmpty(RegistarName))
        {
          result = "Name has to be set!";
        }
        _error = result;
        return result;
      }
    }
  }
}
