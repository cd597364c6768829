/*
 * Processes newly received items one at a time, using either the Outlook object-model processor or
 * the Redemption processor. It reports progress through shared IPC data and flushes email info
 * after each item. After the batch, it runs any execution managers that were queued per profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
  public class RegularProcessor
  {
    private ProcessData processData;
    public RegularProcessor(IPCData ipcData, bool testMode)
    {
        // A single ProcessData of Regular type is shared by both processors and by the loop below.
        processData = new ProcessData(ipcData, testMode, ProcessedItem.ItemProcessType.Regular);
    }

    public void ProcessItems(List<ReceivedItem> newItems)
    {
      try
      {
        ProcessorO oProcessor = new ProcessorO(processData);
        ProcessorRDO rdoProcessor = new ProcessorRDO(processData);
        // The flag is sticky. Once any item returns true, every later item also increments the
        // count. For example, results true then false add 2.
        bool flag = false;
        foreach(ReceivedItem item in newItems)
        {
          if(this.processData.IsShuttingDown)
            break;

          try
          {
            // Redemption handles every item when the option is set. Otherwise, only encrypted
            // messages go to it, after a collect.
            if(Options.Instance.Outlook.UseRedemption)
              flag |= rdoProcessor.ProcessItemById(item);
            else
            {
              if(OutlookHelper.GetEmailIsEncrypted(item.EntryId))
              {
                OutlookHelper.Collect();
                
                flag |= rdoProcessor.ProcessItemById(item);
              }
              else
                flag |= oProcessor.ProcessItemById(item);
            }

            // Per-item email objects are cleared so the next item starts empty.
            processData.EmailOperationObjectsDict.Clear();

            OutlookHelper.Collect();
          }
          catch(Exception ex)
          {
            // A failing item is logged and the loop moves on to the next one.
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
          }
          if(this.processData.IPCData != null)
          {
            if(flag)
              ++this.processData.IPCData.ProcessorCurrentCount;
            this.processData.IPCData.LastRegularCheckOrProcessing = DateTime.Now;
            // A cancel request stops the batch after the current item's bookkeeping.
            if(this.processData.IPCData.CancelExecution)
              break;
          }
          EmailInfos.Instance.Flush();
        }
        // This flush also runs when the loop breaks early or the list is empty.
        EmailInfos.Instance.Flush();

        if(processData.ExecutionOptionsByProfileName.Any())
          processData.SubsequentlyRunExecutionManagers();
      }
      catch(Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex));
      }
    }
  }
}
