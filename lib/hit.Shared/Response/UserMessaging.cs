using System;
using Microsoft.VisualBasic;

namespace hit.Shared.Response
{
    /// <summary>The message boxes the hit programs show the user.</summary>
    public class UserMessaging
    {
        /// <summary>Where set, answers in place of the message box (the prompt, the box style): a caller that runs without a user.</summary>
        public static Func<string, MsgBoxStyle, MsgBoxResult> Answer;

        public void ErrorMessage(ref string message)
        {
            Show(message, MsgBoxStyle.Exclamation | MsgBoxStyle.OkOnly);
        }

        public void FatalErrorMessage(ref string message)
        {
            Show(message, MsgBoxStyle.Critical | MsgBoxStyle.OkOnly);
        }

        public void InformationMessage(ref string message)
        {
            Show(message, MsgBoxStyle.Information | MsgBoxStyle.OkOnly);
        }

        public MsgBoxResult YesNoMessage(ref string message)
        {
            return Show(message, MsgBoxStyle.Question | MsgBoxStyle.YesNo);
        }

        private static MsgBoxResult Show(string message, MsgBoxStyle style)
        {
            if (Answer != null) return Answer(message, style);
            return Interaction.MsgBox(message, style, System.Windows.Forms.Application.ProductName);
        }
    }
}
