/*
 * Holds an on/off flag with a title and detail text, and can copy itself through Clone.
 */
using System;

namespace DXFCK.Model
{
  public class EnableEntity : ICloneable
  {
    public EnableEntity() { }

    public EnableEntity(bool enable, string title, string detail)
    {
      this.Enable = enable;
      this.Title = title;
      // Wraps the detail in 【】, so "abc" becomes "【abc】". Clone copies the already wrapped text,
      // so brackets are not doubled.
      this.Detail = "【" + detail + "】";
    }

    public bool Enable { get; set; }
    public string Title { get; set; }
    public string Detail { get; set; }

    public object Clone()
    {
      return new EnableEntity { Enable = this.Enable, Title = this.Title, Detail = this.Detail };
    }
  }
}
