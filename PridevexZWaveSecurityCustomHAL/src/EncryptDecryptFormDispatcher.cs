/*
 * Attaches the encrypt and decrypt button clicks of an EncryptDecryptForm to handlers on an
 * actions object, and detaches them again. Drop undoes Bind only when it gets the same form and
 * actions pair.
 */
using System;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    public class EncryptDecryptFormDispatcher
    {
        public void Bind(Pridevex.ZWave.SecurityCustomHAL.UI.EncryptDecryptForm form, EncryptDecryptFormActions actions)
        {
                form.EncryptedButton.Click += new EventHandler(actions.OnEncryptedButtonClick);
                form.DecryptButton.Click += new EventHandler(actions.OnDecryptButtonClick);
        }

        public void Drop(Pridevex.ZWave.SecurityCustomHAL.UI.EncryptDecryptForm form, EncryptDecryptFormActions actions)
        {
            // A newly built delegate still removes the one from Bind, because delegates for the
            // same method on the same target compare equal.
            form.EncryptedButton.Click -= new EventHandler(actions.OnEncryptedButtonClick);
            form.DecryptButton.Click -= new EventHandler(actions.OnDecryptButtonClick);
        }
    }
}
