/*
 * Represents one target record that can be built from a feature-tree database row or from separate
 * values, and that XmlSerializer round-trips as a "Target" element. Each setter checks or
 * normalises its input. Both non-default constructors assign through those setters, so a blank
 * name or action, an unparsable GUID or a NotUsed type throws during construction; deserialization
 * fills the object through the same setters.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Sage.Common.Contracts;
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.MMCSnapIn
{
  [Serializable]
  [XmlType("Target")]
  public class CnPTarget
  {
    #region Public Props

    private string _Guid;
    [XmlAttribute("Guid")]
    public string Guid
    {
      // On first read with nothing assigned, a fresh GUID is created and kept, so an unset target
      // still serializes with a unique id.
      get
      {
        if (_Guid == null)
        {
          _Guid = System.Guid.NewGuid().ToString();
        }
        return _Guid;
      }
      set
      {
        // A failed parse, null included, is swallowed and leaves guid at Guid.Empty, so one check
        // rejects both unparsable text and the empty GUID; the accepted string is stored as given,
        // not normalised.
        System.Guid guid = System.Guid.Empty;
        try
        {
          guid = new System.Guid(value);
        }
        catch (Exception)
        {
        }
        if (guid == System.Guid.Empty)
        {
          throw new ArgumentException("Incorrect value for Guid property.", "Guid");
        }
        _Guid = value;
      }
    }

    private string _Name = String.Empty;
    [XmlAttribute("Name")]
    public string Name
    {
      get { return _Name; }
      set
      {
        if (value == null)
        {
          throw new ArgumentException("Incorrect value for 'Name' property.", "Name");
        }
        // Trimming before the length check makes whitespace-only names invalid; Action follows the
        // same rule.
        value = value.Trim();
        if (value.Length == 0)
        {
          throw new ArgumentException("Incorrect value for 'Name' property.", "Name");
        }
        _Name = value;
      }
    }

    private Sage.Common.Contracts.TargetType _Type = Sage.Common.Contracts.TargetType.Form;
    [XmlAttribute("Type")]
    public Sage.Common.Contracts.TargetType Type
    {
      get { return _Type; }
      set {
        if (value == TargetType.NotUsed)
        {
          throw new ArgumentOutOfRangeException("Type", "Value \"NotUsed\" is not allowed for \"Type\" property.");
        }
        _Type = value;
      }
    }

    private string _Action = String.Empty;
    [XmlAttribute("Action")]
    public string Action
    {
      get { return _Action; }
      set
      {
        if (value == null)
        {
          throw new ArgumentException("Incorrect value for 'Action' property.", "Action");
        }
        value = value.Trim();
        if (value.Length == 0)
        {
          throw new ArgumentException("Incorrect value for 'Action' property.", "Action");
        }
        _Action = value;
      }
    }

    private string _Launcher = String.Empty;
    [XmlAttribute("Launcher")]
    [System.ComponentModel.DefaultValue("")]
    public string Launcher
    {
      get { return _Launcher; }
      set
      {
        // Null becomes empty rather than throwing; with DefaultValue "", XmlSerializer omits the
        // attribute when it is empty.
        if (value == null)
        {
          value = String.Empty;
        }
        _Launcher = value.Trim();
      }
    }

    private string _Description = string.Empty;
    /// <summary>
    /// With no XmlAttribute, Description is written as a child element, left out when empty.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string Description
    {
      get { return _Description; }
      set
      {
        if (value == null)
        {
          value = String.Empty;
        }
        _Description = value.Trim();
      }
    }
    #endregion

    public CnPTarget()
    {
    }

    public CnPTarget(CalbeLorAdmin.DBSchema.Others.FeatureTree.tblFeatureTargetRow tr)
    {
      Guid = tr.FeatureTargetGUID;
      Name = tr.FeatureTargetName;
      // The integer column is cast straight to the enum, so numbers outside TargetType pass; only
      // NotUsed is refused.
      Type = (Sage.Common.Contracts.TargetType)tr.FeatureTargetFeatureTargetType;
      Action = tr.FeatureTargetAction;
      Launcher = tr.FeatureTargetLauncher;
      Description = tr.FeatureTargetDescription;
    }

    public CnPTarget(string guid, string name, Sage.Common.Contracts.TargetType type, string action, string launcher, string decsription)
    {
      Guid = guid;
      Name = name;
      Type = type;
      Action = action;
      Launcher = launcher;
      Description = decsription;
    }
  }
}
