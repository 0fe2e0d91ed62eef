/*
 * Base for a named sample script that goes through expansion, parsing and validation, holding the
 * script either as text or as a file that is read once. ExpandScript loads the file if needed,
 * deletes it and applies the subclass's DoScriptExpansions. GetScript, and so Parse, throw while
 * no text is loaded. Parse builds the syntax tree with SyntaxAnalyzer, and Validate walks it with
 * a ContextVisitor over the assigned ParserEnvironment, both recording the outcome in IsValid and
 * InvalidReason. For a file-based script the order is therefore expand, parse, assign the
 * environment, then validate.
 */
using System;
using System.Globalization;
using System.IO;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
  /// <summary>
  /// Validates a script.
  /// Parses a script
  /// </summary>
  internal abstract class ParserValidator : IDisposable
  {
    private const string DefaultVersion = "0";


    //Name of the sample
    private string name;


    /// <summary>
    /// Script (sample.InnerObject) read from *.sam file
    /// </summary>
    //only 1 of these contain a value
    private string script;

    /// <summary>
    /// Script (sample.InnerObject) read from *.sam file
    /// </summary>
    private FileInfo scriptFile;

    /// <summary>
    /// Null until Parse fails or Validate runs to its end; a successful Parse alone leaves it
    /// unchanged.
    /// </summary>
    private bool? isValid;

    private string invalidReason = string.Empty;

    protected ParserEnvironment parserEnvironment;

    private Node parsedScript;


    /// <summary>
    /// Receives the current text on every ExpandScript call and returns the text that replaces it.
    /// </summary>
    protected abstract string DoScriptExpansions(string script);

    /// <summary>
    /// Starts with an empty script text and an empty description, so GetScript returns an empty
    /// string even before ExpandScript.
    /// </summary>
    protected ParserValidator(string name) : this(name, string.Empty)
    {
    }
    
    protected ParserValidator(string name, string script) : this(name,script,string.Empty)
    {
    }

    protected ParserValidator(string name, string script, string description)
    {
      if (string.IsNullOrEmpty(name))
        throw new ArgumentException("is null or empty", "name");
      if(script == null)
        throw new ArgumentNullException("script");
      if (description == null)
        throw new ArgumentNullException("description");

      this.name = name;
      Description = description;
      SetScript(script);
      scriptFile = null;
      ScriptVersion = DefaultVersion;
    }

    /// <summary>
    /// The file must exist at construction and is owned from then on, since both ExpandScript and
    /// Dispose delete it.
    /// </summary>
    protected ParserValidator(string name, FileInfo scriptFile)
    {
      if(string.IsNullOrEmpty(name))
        throw new ArgumentException("is null or empty", "name");
      if(scriptFile == null)
        throw new ArgumentNullException("scriptFile");
      if(!scriptFile.Exists)
        throw new ArgumentException("scriptFile does not exist", scriptFile.Name);

      this.name = name;
      this.script = null;
      this.scriptFile = scriptFile;
      ScriptVersion = DefaultVersion;
    }

    public override int GetHashCode()
    {
      // Hashes the text, or the file name while only a file is held, so the hash changes once
      // ExpandScript loads the file.
      if (script == null)
        return scriptFile.Name.GetHashCode();
      else
        return script.GetHashCode();
    }

    #region IDisposable Members

    /// <summary>
    /// Implements the IDisposable Interface;
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~ParserValidator()
    {
      // The finalizer path only sets the flag; the script file is deleted only through Dispose().
      Dispose(false);
    }

    private bool disposed = false;

    /// <summary>
    /// Implements the IDisposable Interface
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
      if (disposed)
        return;

      if (disposing)
      {
        // Removes a script file that was never loaded by ExpandScript.
        if (scriptFile != null && scriptFile.Exists)
          scriptFile.Delete();

        script = null;
        ParsedScript = null;
      }
      disposed = true;
    }
    #endregion

    

    public Node ParsedScript
    {
      get { return this.parsedScript; }
      set { this.parsedScript = value; }
    }


    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    public string ScriptVersion { get; set; }

    public string Description { get; protected set; }

    /// <summary>
    /// Gets the current script.
    /// Important: Call ExpandScript() first!
    /// </summary>
    /// <returns></returns>
    public string GetScript()
    {
      if (script == null)
        throw new InvalidOperationException("Call ExpandScript() first");
      return script;
    }

    public void ExpandScript()
    {
      // The file is read only while no text is held, then deleted and forgotten; every call,
      // repeats included, passes the current text through DoScriptExpansions again.
      if (script == null)
      {
        if (scriptFile == null)
          throw new InvalidOperationException("this.script==null && this.scriptFile==null");
        if (scriptFile.Exists == false)
          throw new InvalidOperationException("this.script==null && this.scriptFile does not exist");

        // Read whole file and put text in script
        TextReader tr = File.OpenText(scriptFile.FullName);
        script = tr.ReadToEnd();

        // Closed before the delete so the file is no longer held open.
        tr.Close();
        scriptFile.Delete();
        scriptFile = null;
      }
      //expand script
      script = DoScriptExpansions(script);
    }
    

    /// <summary>
    /// Drops any file reference without deleting the file, so Dispose will no longer remove it.
    /// </summary>
    public void SetScript(string newScript)
    {
      if (newScript == null)
        throw new ArgumentNullException("newScript");
      script = newScript;
      scriptFile = null;
    }

    public int Size
    {
      get { return script.Length; }
    }

    public bool IsParsed()
    {
      if (ParsedScript != null)
        return true;
      else
        return false;
    }


    public ParserEnvironment ParserEnvironment {
      get {
        // Throws until an environment is assigned; Validate checks the field the same way.
        if (parserEnvironment == null)
          throw new ArgumentException("this.parserEnvironment is null");
        return parserEnvironment; 
      }
      set { parserEnvironment = value; }
    }

    public virtual bool Parse(ErrorLogger errorLogger)
    {
      // GetScript throws InvalidOperationException if the text has not been loaded.
      var syntaxAnalyzer = new SyntaxAnalyzer(new StringReader(GetScript()), errorLogger);
      ParsedScript = syntaxAnalyzer.Parse();
      // A null tree must come with at least one logged error, and a tree with none; either
      // mismatch throws InvalidOperationException instead of returning.
      if (ParsedScript == null)
      {
        if (errorLogger.ErrorCount == 0)
          throw new InvalidOperationException("Parsing failed, but no error logged --> Programming error");

        IsValid = false;
        InvalidReason = errorLogger.LastErrorReason;
        return false;
      }
      if (errorLogger.ErrorCount != 0)
          throw new InvalidOperationException("Parsing succeeded, but errors logged --> Programming error");
      
      // Success clears InvalidReason but leaves IsValid for Validate to set.
      InvalidReason = string.Empty;
      return true;
    }

    public string Print()
    {
      if(!IsParsed())
        throw new InvalidOperationException("Cannot print unparsed scripts. Call Parse() in advance.");
      // Text is produced by walking the tree with PrinterVisitor into an invariant-culture writer.
      var stringWriter = new StringWriter(CultureInfo.InvariantCulture);
      var printerVisitor = new PrinterVisitor(stringWriter);
      ParsedScript.Visit(printerVisitor, null);
      return stringWriter.ToString();
    }

    /// <summary>
    /// Goes through the field, so it needs ParserEnvironment set first or a NullReferenceException
    /// results.
    /// </summary>
    public MachineObjectDataCache AssignedMachineObjectCache { get { return this.parserEnvironment.MachineObjectCache; } set { this.parserEnvironment.MachineObjectCache = value; } }

    public virtual bool Validate(ErrorLogger errorLogger)
    {
      //validate a sample
      if(errorLogger == null)
        throw new ArgumentNullException("errorLogger");
      if (parserEnvironment == null)
        throw new ArgumentException("this.parserEnvironment is null");
      if (!IsParsed())
        throw new InvalidOperationException("Cannot validate unparsed sample. Call Parse() in advance.");

      parserEnvironment.CurrentErrorLogger = errorLogger;
      // Reachable only through the Name setter, since the constructors reject an empty name; this
      // path returns false without touching IsValid or InvalidReason.
      if (string.IsNullOrEmpty(Name))
      {
        errorLogger.AddInvalidSampleIdError(Name, "Name (SampleId) is empty");
        return false;
      }
      // Only errors added during this call count, so errors already in the logger do not fail
      // validation.
      int errorCountBeforeValidation = parserEnvironment.CurrentErrorLogger.ErrorCount;

      var contextVisitor = new ContextVisitor(parserEnvironment);

      try
      {
        // A PalException from the visitor is logged rather than rethrown, so it counts as a new
        // error below; other exception types propagate.
        ParsedScript.Visit(contextVisitor, null);
      }
      catch (PalException exc)
      {
        errorLogger.AddErrorFromException(exc, "validating script");
      }

      bool noErrorsOccurred = parserEnvironment.CurrentErrorLogger.ErrorCount == errorCountBeforeValidation;

      if (!noErrorsOccurred)
      {
        IsValid = false;
        InvalidReason = errorLogger.LastErrorReason;
      }
      else
      {
        IsValid = true;
        InvalidReason = string.Empty;
      }

      return noErrorsOccurred;
    }

    public bool? IsValid { get { return this.isValid; } set { this.isValid = value; } }

    public string InvalidReason { 
      get { return this.invalidReason; } 
      set
      {
        if (value == null)
          throw new ArgumentNullException("value");
        invalidReason = value;
      }
    }

    protected bool HasScript()
    {
      return script != null;
    }

    protected bool HasScriptFileReference()
    {
      // Text, once held, takes precedence over any file reference.
      if (this.script != null)
        return false;
      return (scriptFile != null);
    }
  }
}
