/*
 * Event data for a removed transaction: its id and the ids of its changed objects.
 */
using System;
using System.Collections.Generic;

namespace DALDAREL.NH.Base.TransactionContext
{

  public class TransactionRemovedEventArgs : EventArgs
  {
    public string TransactionId { get; set; }
    public List<String> ObjectIds { get; set; }
  }

}
