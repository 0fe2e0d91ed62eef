/*
 * Holds the list of targets under a "Targets" root. Serialize writes indented XML and returns it
 * as a string. Deserialize checks incoming text against an XSD embedded in the assembly before
 * rebuilding the list. CreateDataSet copies each target, in list order, into a new row of a
 * CutAndPasteTargets dataset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.MMCSnapIn
{
  [Serializable]
  [XmlRoot("Targets")]
  public sealed class CnPTargets : List<CnPTarget>
  {
    public string Serialize()
    {
      XmlSerializer serializer = new XmlSerializer(typeof(CnPTargets));
      var buffer = null as byte[];

      using (var stream = new System.IO.MemoryStream())
      {
        var settings = new XmlWriterSettings();
        settings.Indent = true;
        settings.IndentChars = "  ";
        settings.NewLineOnAttributes = false;

        using (var writer = XmlWriter.Create(stream, settings))
        {
          serializer.Serialize(writer, this);
          writer.Close();
        }
        stream.Close();
        buffer = stream.ToArray();
      }
      // The writer's default UTF-8 encoding emits a byte-order mark, which GetString decodes as a
      // leading U+FEFF character; Substring(1) drops it.
      return System.Text.Encoding.UTF8.GetString(buffer).Substring(1);
    }

    public static CnPTargets Deserialize(string xml)
    {
      XmlReaderSettings settings = new XmlReaderSettings();
      // With schema validation on, text that fails the embedded schema makes Deserialize throw
      // instead of returning a partial list.
      settings.ValidationType = ValidationType.Schema;
      settings.Schemas.Add(GetSchema());

      XmlSerializer serializer = new XmlSerializer(typeof(CnPTargets));
      var buffer = null as byte[];

      // The string is turned back into bytes through a StreamWriter so XmlReader can read a
      // stream; the buffer is taken after the writer is closed, so all text has been flushed into
      // it.
      using (var stream = new System.IO.MemoryStream())
      {
        using (var writer = new System.IO.StreamWriter(stream))
        {
          writer.Write(xml);
          writer.Close();
        }
        buffer = stream.ToArray();
      }

      var result = null as CnPTargets;
      using (var stream = new System.IO.MemoryStream(buffer))
      {
        using (var reader = XmlReader.Create(stream, settings))
        {
          result = (CnPTargets)serializer.Deserialize(reader);
          reader.Close();
        }
      }
      return result;
    }

    private static System.Xml.Schema.XmlSchema GetSchema()
    {
      Assembly assembly = Assembly.GetAssembly(typeof(CnPTarget));
      System.IO.Stream schemaStream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".App_Code.TargetsCopyPaste.TargetCopyPaste.xsd");
      return System.Xml.Schema.XmlSchema.Read(schemaStream, null);
    }

    public CutAndPasteTargets CreateDataSet()
    {
      CutAndPasteTargets dataset = new CutAndPasteTargets();
      foreach (CnPTarget target in this)
      {
        CutAndPasteTargets.TargetsRow row = dataset.Targets.NewTargetsRow();
        row.Guid = target.Guid;
        row.Name = target.Name;
        row.Type = (int)target.Type;
        row.Action = target.Action;
        row.Launcher = target.Launcher;
        row.Description = target.Description;
        dataset.Targets.AddTargetsRow(row);
      }
      return dataset;
    }

    public CnPTargets()
      : base()
    {
    }
  }
}
