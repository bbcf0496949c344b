/*
 * Contract for per-quantity calculated-event content. It exposes its quantity and holds event
 * records that can be replaced, or read all at once, by number or by selection. It also gives
 * thresholds as rows of strings, reports progress, and exports settings for a time range that
 * SetSettings can apply back.
 */
using System;
using PowerView2.Elements.Data;
using PowerView2.Records.EventRecords;
using PowerView2.Settings;

namespace PowerView2.Controls
{
    public interface ICalculatedEventsQuantityContent
    {
        QUANTITY Quantity { get; }

        void Reset();
        String[][] GetThresholdTable();
        CalculatedEventRecord GetEventRecord(Int32 TheNumber);
        CalculatedEventRecord[] GetEventRecords();
        CalculatedEventRecord[] GetSelectedEventRecords();
        void SetEventRecords(CalculatedEventRecord[] TheEventRecords);
        void ReportProgress(Int32 TheStepCount,
                             Int32 TheStepAmount,
                             String TheMessage);
        void Renew();
        CalculatedEventsTabSettings.QuantitySettings GetSettings(DateTime TheStartTime,
                                                                 DateTime TheFinishTime);
        void SetSettings(CalculatedEventsTabSettings.QuantitySettings TheQuantity);
    }
}
