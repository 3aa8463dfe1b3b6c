using System;
using System.IO;

namespace DocToHelpUI
{
  /// <summary>
  /// Define a template that is used to create on or more documents.
  /// </summary>
  [D2HExportClassAttribute("template")]
  public class D2HTemplate : DataRowWrapper, IComparable
  {      
    #region ctor

    /// <summary>
    /// Creates an instance of the <see cref="D2HTemplate"/>.
    /// </summary>
    public D2HTemplate()
    {
    }

    /// <summary>
    /// Creates an instance of the <see cref="D2HTemplate"/>.
    /// </summary>
    /// <param name="dr"></param>
    public D2HTemplate(SmartDataRow dr)
      : base(dr)
    {
    }

    #endregion

    #region public methods

    [D2HExport(PropertyOrder=0, SpecialName=ExportSpecialName.Key1)]
    public string Name
    {
      get
      {
        return (string)GetValue("name");
      }

      set
      {
        SetValue("name", value);        
      }
    }

    /// <summary>
    /// Returns the name part of the <see cref="Name"/> property.
    /// </summary>
    public string FileTitle
    {
      get
      {
        return Path.GetFileName(Name);
      }
    }

    [D2HExport(ExportMode.None)]
    public string FileName
    {
      get
      {
        // The file name is rebuilt from Name and Type, so both must be set for the result to be
        // complete.
        return Project.GetDocumentFileName(Name, Type);
      }

      set
      {
        // Name is set before the base name is computed. Type is set last, from the full file name
        // including its extension.
        string name = Project.GetDocumentName(value);
        Name = name;
        SetValue("basename", GetUniqueBaseName(name));
        Type = D2HDocument.GetDocumentType(value);
      }
    }

    [D2HExport(PropertyOrder=1, SpecialName=ExportSpecialName.Type)]
    public DocumentType Type
    {
      get
      {
        return (DocumentType)GetValue("type");
      }

      set
      {
        SetValue("type", value);
      }
    }

    public override string ToString()
    {
      return Name;
    }

    #endregion

    #region private methods

    /// <summary>
    /// Derives a base name from the file name that no other document in the project uses. Without a
    /// project, the bare name is returned unchanged.
    /// </summary>
    private string GetUniqueBaseName(string fileName)
    {
      // The base name never includes the directory or the extension.
      fileName = Path.GetFileNameWithoutExtension(fileName);
      if (Project == null)
      {
        return fileName;
      }

      D2HDocumentCollection documents = Project.Documents;

      // Remove the no valid chars
      fileName = fileName.Replace(';', '_');

      string baseName = fileName;
      DataRowWrapper doc = documents.FindByBaseName(baseName);
      // If the only document already holding this base name is this template, the name is kept.
      // Otherwise a counter is appended until the name is free. For example, "guide" becomes
      // "guide1", then "guide2".
      if (doc != (DataRowWrapper)this)
      {
        int index = 0;
        while (documents.ContainsBaseName(baseName))
        {
          baseName = fileName + (++index);
        }
      }

      return baseName;
    }

    #endregion
  }
}
