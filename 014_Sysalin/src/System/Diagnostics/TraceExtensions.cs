/*
 * Wraps System.Diagnostics tracing so that tracing calls never throw and, where marked
 * Conditional("TRACE"), are removed from builds without the TRACE symbol. The TraceSource
 * extensions go through TraceEvent, which skips a null source. TraceActivity uses
 * Trace.CorrelationManager to start a new activity id, Suspend and Resume switch away from it and
 * back, and End restores the previous id, so each started activity should end with End.
 */
using System;
namespace System.Diagnostics
{
	static class TraceExtensions
	{
		//Trace error
        [Conditional("TRACE")]
		public static void TraceError(string message, params object[] parameters)
		{
			// Any exception from a listener or from bad format arguments is swallowed, so tracing
			// cannot break the caller.
			try
			{
				Trace.TraceError(message, parameters);
			}
			catch 
			{ 
			
			}
		}

		/// <summary>
		/// Not Conditional, so it always returns e even when the inner trace call is compiled out,
		/// which lets a caller write throw e.TraceError().
		/// </summary>
		public static Exception TraceError(this Exception e)
		{
			TraceError(e.Message);
			return e;
        }

		//Trace warning
        [Conditional("TRACE")]
		public static void TraceWarning(string message, params object[] parameters)
		{
			try
			{
				Trace.TraceWarning(message, parameters);
			}
			catch
			{

			}
		}

		//Trace information
		[Conditional("TRACE")]
		public static void TraceInformation(string message, params object[] parameters)
		{
			try
			{
				Trace.TraceInformation(message, parameters);
			}
			catch
			{

			}
        }
		//Trace Verbose
		[Conditional("TRACE")]
		public static void TraceVerbose(string message, params object[] parameters)
		{
			try
			{
				Trace.WriteLine(string.Format(message, parameters));
			}
			catch
			{
			}
        }
        //Trace event
        [Conditional("TRACE")]
		public static void TraceEvent(TraceSource source, TraceEventType type, string message, params object[] args)
		{
			try
			{
				if (source != null)
				{
					source.TraceEvent(type, 0, message, args);
				}
			}
			catch 
			{ 
			
			}
		}

		[Conditional("TRACE")]
		public static void TraceError(this TraceSource source, string message, params object[] args)
		{
			TraceEvent(source, TraceEventType.Error, message, args);
		}

		public static void TraceError(this TraceSource source, string description, Exception e)
		{
			// Joins the two texts with a comma, e.g. "Save failed" and "Disk full" give "Save
			// failed,Disk full".
			TraceEvent(source, TraceEventType.Error, "{0},{1}", description, e.Message);
		}

		[Conditional("TRACE")]
		public static void TraceError(this TraceSource source, Exception e)
		{
			TraceError(e.Message);
		}

		[Conditional("TRACE")]
		public static void TraceWarning(this TraceSource source, string message, params object[] args)
		{
			TraceEvent(source, TraceEventType.Warning, message, args);
		}

		[Conditional("TRACE")]
		public static void TraceInformation(this TraceSource source, string message, params object[] args)
		{
			TraceEvent(source, TraceEventType.Information, message, args);
		}

		[Conditional("TRACE")]
		public static void TraceVerbose(this TraceSource source, string message, params object[] args)
		{

			TraceEvent(source, TraceEventType.Verbose, message, args);
		}

		[Conditional("TRACE")]
		public static void TraceData(TraceSource source, TraceEventType eventType, int id, params object[] data)
		{
			if (source != null)
			{
				source.TraceData(eventType, 0, data);
			}
		}
	}

	struct TraceActivity
	{
		Guid oldGuid;
		public TraceSource TraceSource;

		public Guid ActivityId;

		public TraceActivity(TraceSource source, TraceEventType eventType, string message, params object[] args)
		{
			if (source != null && source.Switch.ShouldTrace(eventType))
			{
				// A full activity is created only when the switch also passes Transfer events;
				// otherwise the event is logged once and the activity id is left unchanged.
				if (source.Switch.ShouldTrace(TraceEventType.Transfer))
				{
					this.TraceSource = source;
					this.ActivityId = Guid.NewGuid();
					// The current id is saved before it is replaced, so Suspend and End can
					// transfer back to it.
					this.oldGuid = Trace.CorrelationManager.ActivityId;

					source.TraceTransfer(0, string.Format(message, args), this.ActivityId);
					Trace.CorrelationManager.ActivityId = this.ActivityId;
					source.TraceEvent(TraceEventType.Start, 0, message, args);
				}
				else
				{
					source.TraceEvent(eventType, 0, message, args);
					// Assigning this sets every field, as a struct constructor must, and leaves
					// TraceSource null so Resume, Suspend and End do nothing.
					this = new TraceActivity();
				}
			}
			else
			{
				//Ensure tracesource is null
				this = new TraceActivity();
			}
        }

		public void Resume()
		{
			if (this.TraceSource != null)
			{
				// The id current at Resume is the one a later Suspend or End returns to, not the
				// one saved at construction.
				this.oldGuid = Trace.CorrelationManager.ActivityId;

				this.TraceSource.TraceTransfer(0, "Activity boundary", this.ActivityId);
				Trace.CorrelationManager.ActivityId = this.ActivityId;
				this.TraceSource.TraceEvent(TraceEventType.Resume, 0, "Activity boundary");
			}
		}

		public void Suspend()
		{
			// Switches back only while this activity is still current, so another activity's id is
			// left alone.
			if (this.TraceSource != null && Trace.CorrelationManager.ActivityId == this.ActivityId)
			{
				this.TraceSource.TraceEvent(TraceEventType.Suspend, 0, "Activity boundary");

				this.TraceSource.TraceTransfer(0, "Activity boundary", this.oldGuid);

				Trace.CorrelationManager.ActivityId = this.oldGuid;
			}
		}

		public void End(string message)
		{
			if (this.TraceSource != null)
			{
				this.TraceSource.TraceEvent(TraceEventType.Stop, 0, message);

				this.TraceSource.TraceTransfer(0, message, this.oldGuid);

				Trace.CorrelationManager.ActivityId = this.oldGuid;
				// With TraceSource cleared, further calls on this value are no-ops, so End acts
				// once.
				this.TraceSource = null;
			}
        }
    }
}
