namespace Unity.IO.Compression {
  /// <summary>
  /// The mode of a Zlib or a DeflateStream object.
  /// </summary>
  public enum CompressionMode {
    /// <summary>
    /// Decompression mode
    /// </summary>
    Decompress = 0,
    /// <summary>
    /// Compression mode
    /// </summary>
    Compress = 1
  }

  /// <summary>
  /// Deflate block kinds, numbered 0, 1 and 2 as in the format's two-bit block type field.
  /// </summary>
  internal enum BlockType {
    Uncompressed = 0,
    Static = 1,
    Dynamic = 2
  }
}
