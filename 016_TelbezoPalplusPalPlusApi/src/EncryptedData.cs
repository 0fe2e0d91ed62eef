namespace Telbezo.Palplus.PalPlusApi
{
/// <summary>
/// Undocumented.
/// </summary>
public class EncryptionInfo
{
    /// <summary>
    /// Gets or sets the key id.
    /// </summary>
    /// <value>The key id.</value>
    public uint KeyId { get; set; }

    /// <summary>
    /// Gets or sets the type of the encryption key.
    /// </summary>
    /// <value>The type of the encryption key.</value>
    public int EncryptionKeyType { get; set; }

    /// <summary>
    /// Gets or sets the encryption key version.
    /// </summary>
    /// <value>The encryption key version.</value>
    public uint EncryptionKeyVersion { get; set; }

    /// <summary>
    /// Gets or sets the signature key version.
    /// </summary>
    /// <value>The signature key version.</value>
    public uint SignatureKeyVersion { get; set; }

    /// <summary>
    /// Converts to string.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        // Used for logging; it prints key identifiers and versions only, never key material.
        return string.Format(
            "KeyId={0}; EncryptionKeyType={1}; EncryptionKeyVersion={2}; SignatureKeyVersion={3}",
            this.KeyId, this.EncryptionKeyType, this.EncryptionKeyVersion, this.SignatureKeyVersion);
    }
}

/// <summary>
/// Undocumented.
/// </summary>
public class EncryptedData
{
    /// <summary>
    /// Gets or sets the encryption info.
    /// </summary>
    /// <value>The encryption info.</value>
    public EncryptionInfo EncryptionInfo { get; set; }

    /// <summary>
    /// Gets or sets the data.
    /// </summary>
    /// <value>The data.</value>
    public byte[] Data { get; set; }
    
    /// <summary>
    /// Gets or sets the encrypted hash.
    /// </summary>
    /// <value>The encrypted hash.</value>
    public byte[] EncryptedHash { get; set; }
    
    /// <summary>
    /// Gets or sets the encrypted hash signature.
    /// </summary>
    /// <value>The encrypted hash signature.</value>
    public byte[] EncryptedHashSignature { get; set; }
    
    /// <summary>
    /// Gets or sets the encrypted session key.
    /// </summary>
    /// <value>The encrypted session key.</value>
    public byte[] EncryptedSessionKey { get; set; }
    
    /// <summary>
    /// Gets or sets the session key signature.
    /// </summary>
    /// <value>The session key signature.</value>
    public byte[] SessionKeySignature { get; set; }
    
    /// <summary>
    /// Gets or sets the data signature.
    /// </summary>
    /// <value>The data signature.</value>
    public byte[] DataSignature { get; set; }
}
}
