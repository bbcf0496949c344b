/*
 * Maps result-tab kinds to event kinds: each CW_ tab gets the same event type as its counterpart
 * without CW_, and any other tab throws.
 */
using System;
using PQProFramework.Data;
using PQProFramework.Data.Info.TSQ;


namespace PowerView2.Helpers
{
    public static class EventTypeHelper
    {
         /// <summary>
         /// Only the six listed tab types are accepted; any other value throws a plain Exception.
         /// </summary>
         public static EventType TabTypeToEventType(TabType type)
        {
            switch (type)
            {
                case TabType.CURRENT_INRUSH:
                case TabType.CW_CURRENT_INRUSH:
                    return EventType.Inrush;
                case TabType.VOLTAGE_SPIKE:
                case TabType.CW_VOLTAGE_SPIKE:
                    return EventType.Spike;
                case TabType.VOLTAGE_UO:
                case TabType.CW_VOLTAGE_UO:
                    return EventType.SagSwell;
                default:
                    throw new Exception("Invalid event (tab) type");
            }
        }
    }
}
