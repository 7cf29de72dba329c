/*
 * Pairs a message with an index kept as zero-padded text, and can copy itself through Clone.
 */
using System;

namespace DXFCK.Model
{
  public class MessageEntity : ICloneable
  {
    public MessageEntity()
    {
    }

    public MessageEntity(int index, string message)
    {
      // D2 pads to at least two digits: 3 gives "03", 123 stays "123", and -5 gives "-05".
      this.Index = string.Format("{0:D2}", index);
      this.Message = message;
    }

    public string Index { get; set; }
    public string Message { get; set; }

    public object Clone()
    {
      var ret = new MessageEntity();
      ret.Index = this.Index;
      ret.Message = this.Message;
      return ret;
    }
  }
}
