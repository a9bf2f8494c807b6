/*
 * Holds one lecture's metadata in bindable form, including its author, school grouping, paths,
 * flags and language. Most setters raise PropertyChanged through MvvmLight's ViewModelBase so that
 * views bound to a list of lectures stay current. An instance is built either empty or from a
 * Lecture, from which it takes only the id and the creation date. Contains lets a list be filtered
 * by text typed by the user, matching it against the name, description and author.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight;

namespace Elrivik.Model
{
  [Serializable()]
  public class MyLecture : ViewModelBase
  {
    private string _fileSize;
    private Author _author;
    private String _id;
    private String grade;
    private String subject;
    private String schoolType;
    private String course;
    private String _lectureName;
    private DateTime _createdDate;
    private String _description;
    private String _lectureImagePath;
    private String _lecturePath;
    private bool _canBeModified;
    private bool _isPublic;
    private bool _isPackage;
    private String _language;

    public string FileSize
    {
      get { return _fileSize; }
      set
      {
        _fileSize = value;
        RaisePropertyChanged("FileSize");
      }
    }

    public Author Author
    {
      get { return _author; }
      set
      {
        _author = value;
        RaisePropertyChanged("Author");
      }
    }

    /// <summary>
    /// Unlike the other properties, this setter raises no change notification, so views bound to Id
    /// do not see later changes.
    /// </summary>
    public string Id
    {
      get { return _id; }
      set { _id = value; }
    }

    public string Grade
    {
      get { return grade; }
      set
      {
        grade = value;
        RaisePropertyChanged("Grade");
      }
    }

    public string Subject
    {
      get { return subject; }
      set
      {
        subject = value;
        RaisePropertyChanged("Subject");
      }
    }

    public string SchoolType
    {
      get { return schoolType; }
      set
      {
        schoolType = value;
        RaisePropertyChanged("SchoolType");
      }
    }

    public string Course
    {
      get { return course; }
      set
      {
        course = value;
        RaisePropertyChanged("Course");
      }
    }

    public string LectureName
    {
      get { return _lectureName; }
      set
      {
        _lectureName = value;
        RaisePropertyChanged("LectureName");
      }
    }

    public DateTime CreatedDate
    {
      get { return _createdDate; }
      set
      {
        _createdDate = value;
        RaisePropertyChanged("CreatedDate");
      }
    }

    public string Description
    {
      get { return _description; }
      set
      {
        _description = value;
        RaisePropertyChanged("Description");
      }
    }

    public string LectureImagePath
    {
      get { return _lectureImagePath; }
      set
      {
        _lectureImagePath =value;
        RaisePropertyChanged("LectureImagePath");
      }
    }

    public string LecturePath
    {
      get { return _lecturePath; }
      set
      {

        _lecturePath = value;
        RaisePropertyChanged("LecturePath");
      }
    }

    public bool CanBeModified
    {
      get { return _canBeModified; }
      set
      {
        _canBeModified = value;
        RaisePropertyChanged("CanBeModified");
      }
    }

    public bool IsPublic
    {
      get { return _isPublic; }
      set
      {
        _isPublic = value;
        RaisePropertyChanged("IsPublic");
      }
    }

    public bool IsPackage
    {
      get { return _isPackage; }
      set
      {
        _isPackage = value;
        RaisePropertyChanged("IsPackage");
      }
    }

    public string Language
    {
      get { return _language; }
      set
      {
        _language = value;
        RaisePropertyChanged("Language");
      }
    }

    /// <summary>
    /// Every other field stays at its default (null strings, null Author, false flags), and the
    /// fields are written directly, so no notification fires.
    /// </summary>
    public MyLecture(Lecture lecture)
    {
      _id = lecture.Id;
      _createdDate = lecture.CreatedDate;
    }

    public MyLecture()
    {
    }

    /// <summary>
    /// Checks name, then description, then the author's LookupName, and returns on the first hit.
    /// OrdinalIgnoreCase makes "mat" match "Mathematics". An empty filterText gives IndexOf 0 and
    /// so matches every lecture. LectureName, Description and Author must be non-null, and so must
    /// filterText, or IndexOf throws.
    /// </summary>
    public Boolean Contains(String filterText)
    {
      if (LectureName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }

      if (Description.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }

      if (Author.LookupName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return true;
      }

      return false;
    }
  }
}
