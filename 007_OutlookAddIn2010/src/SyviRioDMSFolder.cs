/*
 * Keeps a process-wide list that pairs an integer id with an Outlook folder and a path string, and
 * lets callers add entries, remove them by id or by folder, and look them up by id or by path. All
 * operations share the one static list, and InitList swaps it for an empty one. Path comparisons
 * ignore case by lowering both sides. Each method catches any exception, logs it through
 * LogFileManager.Fatal and returns a fallback value instead of rethrowing.
 */
using System;
using System.Collections.Generic;

using Outlook = Microsoft.Office.Interop.Outlook;
using OPI;

namespace OutlookAddIn2010
{
  /// <summary>
  /// Holds one tracked folder. The parameterless constructor leaves the folder and path null and
  /// the id zero.
  /// </summary>
  public class SyviRioDMSFolderItem
  {
    public SyviRioDMSFolderItem()
    {
    }

    public SyviRioDMSFolderItem(int id, Outlook.Folder subSyviRioDMSFolder, String fullPathFolder)
    {
      _id = id;
      _subSyviRioDMSFolder = subSyviRioDMSFolder;
      _fullFolderPath = fullPathFolder;
    }

    public Outlook.Folder SubMySyviRioDMSFolder
    {
      get { return _subSyviRioDMSFolder; }
      set { _subSyviRioDMSFolder = value; }
    }

    public Int32 Id
    {
      get { return _id; }
      set { _id = value; }
    }

    public String FullFolderPath
    {
      get { return _fullFolderPath; }
      set { _fullFolderPath = value; }
    }

    int _id;
    Outlook.Folder _subSyviRioDMSFolder;
    String _fullFolderPath;
  }

  public static class SyviRioDMSFolderItemManager
  {
    /// <summary>
    /// The list is public and mutable, so other code can read or replace it directly. Nothing here
    /// stops two entries from sharing an id or a path.
    /// </summary>
    public static List<SyviRioDMSFolderItem> lstSyviRioDMSFolderItem = new List<SyviRioDMSFolderItem>();

    public static void InitList()
    {
      try
      {
        lstSyviRioDMSFolderItem = new List<SyviRioDMSFolderItem>();
      }
      catch (Exception ex)
      {
        LogFileManager.Fatal("", typeof(ThisAddIn), ex);
      }
    }

    public static void DeleteItem(int id)
    {
      try
      {
        // Only the first entry with a matching id is removed. The break leaves the loop right
        // after Remove, so the enumerator never advances over the changed list.
        foreach (SyviRioDMSFolderItem tmp in lstSyviRioDMSFolderItem)
        {
          if (tmp.Id == id)
          {
            lstSyviRioDMSFolderItem.Remove(tmp);
            break;
          }
        }
      }
      catch (Exception ex)
      {
        LogFileManager.Fatal("", typeof(ThisAddIn), ex);
      }
    }

    public static void DeleteItem(Outlook.Folder oFolderOutlook)
    {
      try
      {
        foreach (SyviRioDMSFolderItem tmp in lstSyviRioDMSFolderItem)
        {
          // This compares the stored folder's live FullFolderPath, not the path string kept in the
          // entry. For example, "\\Inbox\\A" matches "\\inbox\\a".
          if (tmp.SubMySyviRioDMSFolder.FullFolderPath.ToLower() == oFolderOutlook.FullFolderPath.ToLower())
          {
            lstSyviRioDMSFolderItem.Remove(tmp);
            break;
          }
        }
      }
      catch (Exception ex)
      {
        LogFileManager.Fatal("", typeof(ThisAddIn), ex);
      }
    }

    public static void AddItem(int id, Outlook.Folder subSyviRioDMSFolder, String fullPathFolder)
    {
      try
      {
        // The stored path is read from the folder object at the moment the entry is added.
        lstSyviRioDMSFolderItem.Add(new SyviRioDMSFolderItem(id, subSyviRioDMSFolder, subSyviRioDMSFolder.FullFolderPath));
      }
      catch (Exception ex)
      {
        LogFileManager.Fatal("", typeof(ThisAddIn), ex);
      }
    }

    public static Boolean ExistItemById(int id)
    {
      try
      {
        foreach (SyviRioDMSFolderItem tmp in lstSyviRioDMSFolderItem)
        {
          if (tmp.Id == id)
          {
            return true;
          }
        }

        return false;
      }
      catch (Exception ex)
      {
        LogFileManager.Fatal("", typeof(ThisAddIn), ex);

        return false;
      }
    }

    public static int GetIdBySubSyviRioDMSFolderItem(String FullPathCurrentFolder)
    {
      try
      {
        foreach (SyviRioDMSFolderItem tmp in lstSyviRioDMSFolderItem)
        {
          if (tmp.FullFolderPath.ToLower() == FullPathCurrentFolder.ToLower())
          {
            return tmp.Id;
          }
        }

        // -1 means no entry matched. It is also returned after a logged failure, so callers cannot
        // tell the two cases apart.
        return -1;
      }
      catch (Exception ex)
      {
        LogFileManager.Fatal("", typeof(ThisAddIn), ex);

        return -1;
      }
    }
  }
}
