/*
 * Event data for answers to store prompts, parsing the message and button ids from strings into
 * integers.
 */
using System;

public class InAppMessageArgs : EventArgs
{
  public InAppMessageArgs(string mId, string bId)
  {
    messageId = Int32.Parse(mId);
    buttonId = Int32.Parse(bId);
  }
  
  public int messageId { get; internal set; }
  public int buttonId { get; internal set; }
}
