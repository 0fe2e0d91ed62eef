/*
 * Checks how localized texts are resolved from the Messages resources and how messages and
 * exceptions use them. Texts can be looked up by plain key, built from family, name and suffix
 * with a generic fallback, or formatted with arguments. Exceptions and system messages keep their
 * localization key and arguments and format the text on request. An unknown key falls back to the
 * raw text given when the object was built.
 */
using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Resources;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void ModelTextsComeFromTheResources()
        {
            // This check makes sure the resource exists, so the equality checks below cannot pass
            // because both sides are null.
            Assert.False(string.IsNullOrEmpty(ModelTranslations.Get("Activity_DeviceMalfunction")));
            Assert.Equal(Messages.Activity_DeviceMalfunction, ModelTranslations.Get("Activity_DeviceMalfunction"));
            // With a null suffix the key is built from family and name alone, "Activity" plus
            // "DeviceMalfunction", and reaches the same resource as the direct lookup.
            Assert.Equal(Messages.Activity_DeviceMalfunction, ModelTranslations.ResolveText(Messages.ResourceManager, "Activity", "DeviceMalfunction", null));
            Assert.Equal(string.Format(Messages.Scheduler_DoFakeInjection, "GC 1"), ModelTranslations.FormatMessage("Scheduler_DoFakeInjection", new object[] { "GC 1" }));

            // The family-specific text wins over the generic one, which is the fallback.
            var texts = new Dictionary<string, string> { { "Rack_Slot__Depth", "Rack slot depth" }, { "_Slot__Depth", "Slot depth" } };
            // The dictionary keys show the composed form: family, underscore, name, then two
            // underscores and the suffix.
            Assert.Equal("Rack slot depth", ModelTranslations.ResolveText(texts, "Rack", "Slot", "Depth"));
            // "Vial_Slot__Depth" is absent, so the lookup drops the family and finds
            // "_Slot__Depth".
            Assert.Equal("Slot depth", ModelTranslations.ResolveText(texts, "Vial", "Slot", "Depth"));
            // Neither the family key nor the generic key exists for "Cap", so the result is null
            // and not an empty text.
            Assert.Null(ModelTranslations.ResolveText(texts, "Vial", "Cap", null));
            // The fallback test below relies on an unknown key giving null here.
            Assert.Null(ModelTranslations.Get("No_Such_Key"));
        }

        [Fact]
        public void PalExceptionCarriesKeyAndArgumentsAndGivesItsLocalizedMessage()
        {
            // The arguments are the English text, the error, the localization key and the format
            // arguments for that key.
            var error = new PalActivityRuntimeError("fake injection on GC 1", PalError.FakeInjectionFailed_Scheduler_FakeInjectionFailed, "Scheduler_DoFakeInjection", new object[] { "GC 1" });
            Assert.Equal("Scheduler_DoFakeInjection", error.LocalizationKey);
            Assert.Equal(new object[] { "GC 1" }, error.LocalizationArguments);
            // The PalError value brings the numeric id 501, its display form "M0501" and its
            // category.
            Assert.Equal(501, error.ErrorCodeId);
            Assert.Equal("M0501", error.FormattedErrorCode);
            Assert.Equal(PalErrorCategories.FakeInjectionFailed, error.ErrorCategory);
            Assert.Equal(string.Format(Messages.Scheduler_DoFakeInjection, "GC 1"), error.GetLocalizedMessage());

            // Here the argument follows the key directly instead of being wrapped in an array, and
            // it fills the same placeholder.
            var message = new SystemMessage(SystemMessageSeverity.Error, SystemMessageDisplayMode.Dialog, new MessageAction[0], "Scheduler_DoFakeInjection", "GC 2");
            Assert.Equal(string.Format(Messages.Scheduler_DoFakeInjection, "GC 2"), message.GetLocalizedMessage());

            // An action index beyond the message's actions gives its default action.
            var question = new SystemMessage(SystemMessageSeverity.Warning, SystemMessageDisplayMode.Dialog, new[] { MessageAction.Yes, MessageAction.No }, "Scheduler_DoFakeInjection", "GC 3");
            // Index 1 lies within the two actions and gives the second one, No.
            Assert.Equal(MessageAction.No, question.GetAction(1));
            // No default action was passed, and index 2 gives Yes, the first of the two.
            Assert.Equal(MessageAction.Yes, question.GetAction(2));
        }

        [Fact]
        public void MessagesWithoutKnownKeyFallBackToTheirText()
        {
            // This exception has no key at all, so its message is its text.
            Assert.Equal("plain", new PalInvalidOperationException("plain").GetLocalizedMessage());
            // "No_Such_Key" resolves to null, as checked above, so the text given first is
            // returned instead.
            Assert.Equal("raw text", new PalOperationFailedException("raw text", PalError.General, null, "No_Such_Key", null).GetLocalizedMessage());
            // StatusMessage takes the key first and the fallback text second.
            Assert.Equal("status text", new StatusMessage("No_Such_Key", "status text").GetLocalizedMessage());
        }
    }
}
