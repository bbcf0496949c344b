/*
 * Handles display units for a measurement file: switching a quantity between base and kilo
 * precision, estimating rated values, and choosing unit labels. The header's precision table is
 * the shared state: ChangePrecisionTable updates it and rescales the matching channel scale field,
 * and GetUnitLabels later reads labels from that same table. Each label lookup returns a pair, one
 * for the main channels and one for the fourth channel.
 */
using System.IO.MemoryMappedFiles;
using System.Windows.Forms;
using PowerView2.Framework;
using PQProFramework.Data;
using PQProFramework.Data.Info;

namespace PowerView2
{
  public abstract partial class FileBase : ICancellable
  {
    public void ChangePrecisionTable(string unit, bool ch4)
    {
      // The header table is updated first, so the isKilo and GetBase queries below see the new
      // precision rather than the old one.
      this.HeadersInfoBase.ChangePrecision(unit, ch4, (float)this.GetPTRatio(), (float)this.GetCTRatio(), (float)this.GetPT4Ratio(), (float)this.GetCT4Ratio());
      float num;
      // Switching to a kilo unit multiplies the scale by 0.001; any other unit multiplies it by
      // 1000. For example, a vScale of 1 becomes 0.001 on a switch to kilo and returns to 1 on the
      // next switch back.
      if (this.HeadersInfoBase.precision.isKilo(unit))
        num = 0.001f;
      else
        num = 1000f;
      // Only the five listed bases change a scale. Any other base leaves every scale field as it
      // was, although the header table has already changed.
      string b1 = this.HeadersInfoBase.precision.GetBase(unit);
      // ch4 chooses between the main-channel scale fields and their fourth-channel counterparts.
      // The two switches are otherwise identical.
      if (!ch4)
      {
        switch (b1)
        {
          case "V":
          // A squared base shares the scale field of its plain base, so V and V² both rescale
          // vScale.
          case "V²":
            this.vScale *= num;
            break;
          case "A":
          case "A²":
            this.iScale *= num;
            break;
          case "kW":
            this.kwScale *= num;
            break;
          case "kVA":
            this.vaScale *= num;
            break;
          case "kVar":
            this.varScale *= num;
            break;
        }
      }
      else
      {
        switch (b1)
        {
          case "V":
          case "V²":
            this.v4Scale *= num;
            break;
          case "A":
          case "A²":
            this.i4Scale *= num;
            break;
          case "kW":
            this.kw4Scale *= num;
            break;
          case "kVA":
            this.va4Scale *= num;
            break;
          case "kVar":
            this.var4Scale *= num;
            break;
        }
      }
    }

    public float GetRatedValue(QUANTITY quantity)
    {
      // Quantities not listed below fall through and return 0.
      float num = 0.0f;
      switch (quantity)
      {
        case QUANTITY.VOLTAGE:
        case QUANTITY.LL_VOLTAGE:
          num = this.HeadersInfoBase.vDecScale;
          break;
        case QUANTITY.CURRENT:
          // Current is the header's current scale divided by 1.25. For example, an iDecScale of
          // 12.5 gives 10.
          num = this.HeadersInfoBase.iDecScale / 1.25f;
          break;
        case QUANTITY.WATTS:
        case QUANTITY.WATTS_CH4:
        case QUANTITY.VA:
        case QUANTITY.VA_CH4:
        case QUANTITY.VAR:
        case QUANTITY.VAR_CH4:
          // Every power quantity, including the fourth-channel ones, uses the same formula. For
          // example, vDecScale 600 and iDecScale 12.5 give 600 × 12.5 / 1.5625 / 1000 = 4.8.
          num = this.HeadersInfoBase.vDecScale * this.HeadersInfoBase.iDecScale / 1.25f / 1.25f / 1000f;
          break;
        case QUANTITY.POWER_FREQUENCY:
          num = 60f;
          break;
      }
      return num;
    }

    public void GetUnitLabels(QuantityUUID code, out string unit, out string unit4)
    {
      // IEC_61000 tab codes get fixed labels and never consult the precision table.
      if (code.TabType == TabType.IEC_61000)
      {
        if (code.Quantity == QUANTITY.IEC_MAGNITUDE || code.Quantity == QUANTITY.IEC_RAPIDVCHANGE || (code.Quantity == QUANTITY.IEC_HARMONICS || code.Quantity == QUANTITY.IEC_INTERHARMONICS) || code.Quantity == QUANTITY.IEC_MAINSSIGNALLING)
        {
          unit = "V";
          unit4 = "V";
        }
        else if (code.Quantity == QUANTITY.IEC_CURRENT_MAGNITUDE || code.Quantity == QUANTITY.IEC_CURRENT_HARMONICS || code.Quantity == QUANTITY.IEC_CURRENT_INTERHARMONICS)
        {
          unit = "A";
          unit4 = "A";
        }
        else if (code.Quantity == QUANTITY.POWER_FREQUENCY)
        {
          unit = "Hz";
          unit4 = "Hz";
        }
        else if (code.Quantity == QUANTITY.IEC_FLICKER || code.Quantity == QUANTITY.IEC_FLICKER_PINST || (code.Quantity == QUANTITY.IEC_FLICKER_PST || code.Quantity == QUANTITY.IEC_FLICKER_PLT))
        {
          // The flicker quantities are dimensionless, so both labels are empty.
          unit = "";
          unit4 = "";
        }
        else
        {
          unit = "%";
          unit4 = "%";
        }
      }
      else if (code.SecondQualifier == default(SECOND_QUALIFIER) || code.SecondQualifier == SECOND_QUALIFIER.PERCENT_RMS)
      {
        unit = "%";
        unit4 = "%";
      }
      else if (code.Qualifier == QUALIFIER.TRANSIENT || code.Qualifier == QUALIFIER.TRANSIENTSUMMARY)
      {
        // Both labels start as null. A transient code that is neither voltage nor current returns
        // with them still null.
        unit = (string) null;
        unit4 = (string) null;
        if (code.Quantity == QUANTITY.VOLTAGE)
        {
          // Transient voltage and current labels come from the squared bases.
          unit = this.HeadersInfoBase.precision.GetUnit("V²");
          unit4 = this.HeadersInfoBase.precision.GetUnit4("V²");
        }
        else
        {
          if (code.Quantity != QUANTITY.CURRENT)
            return;
          unit = this.HeadersInfoBase.precision.GetUnit("A²");
          unit4 = this.HeadersInfoBase.precision.GetUnit4("A²");
        }
      }
      else if (code.Quantity == QUANTITY.VOLTAGE || code.Quantity == QUANTITY.LL_VOLTAGE || (code.Quantity == QUANTITY.VZERO || code.Quantity == QUANTITY.VPOSITIVE) || code.Quantity == QUANTITY.VNEGATIVE)
      {
        unit = this.HeadersInfoBase.precision.GetUnit("V");
        unit4 = this.HeadersInfoBase.precision.GetUnit4("V");
      }
      else if (code.Quantity == QUANTITY.CURRENT || code.Quantity == QUANTITY.IZERO || (code.Quantity == QUANTITY.IPOSITIVE || code.Quantity == QUANTITY.INEGATIVE))
      {
        unit = this.HeadersInfoBase.precision.GetUnit("A");
        unit4 = this.HeadersInfoBase.precision.GetUnit4("A");
      }
      else if (code.Quantity == QUANTITY.WATTS || code.Quantity == QUANTITY.WATTS_CH4)
      {
        // A cost qualifier on a watts code gives a "$" label instead of a power unit.
        if (code.Qualifier != QUALIFIER.COST)
        {
          unit = this.HeadersInfoBase.precision.GetUnit("kW");
          unit4 = this.HeadersInfoBase.precision.GetUnit4("kW");
        }
        else
        {
          unit = "$";
          unit4 = "$";
        }
      }
      else if (code.Quantity == QUANTITY.VA || code.Quantity == QUANTITY.VA_CH4)
      {
        unit = this.HeadersInfoBase.precision.GetUnit("kVA");
        unit4 = this.HeadersInfoBase.precision.GetUnit4("kVA");
      }
      else if (code.Quantity == QUANTITY.VAR || code.Quantity == QUANTITY.VAR_CH4)
      {
        unit = this.HeadersInfoBase.precision.GetUnit("kVar");
        unit4 = this.HeadersInfoBase.precision.GetUnit4("kVar");
      }
      else if (code.Quantity == QUANTITY.POWER_FACTOR || code.Quantity == QUANTITY.PF_CH4)
      {
        unit = "X";
        unit4 = "X";
      }
      else if (code.Quantity == QUANTITY.FREQUENCY)
      {
        unit = "Hz";
        unit4 = "Hz";
      }
      else if (code.Quantity == QUANTITY.PST || code.Quantity == QUANTITY.PLT)
      {
        unit = "";
        unit4 = "";
      }
      else if (code.Quantity == QUANTITY.VOLTAGE_VECTOR_ANGLE || code.Quantity == QUANTITY.CURRENT_VECTOR_ANGLE)
      {
        unit = "°";
        unit4 = "°";
      }
      else if (code.Quantity == QUANTITY.WATTHOUR || code.Quantity == QUANTITY.WATTHOUR_CH4)
      {
        // Energy labels append "h" to the matching power unit, so they follow whatever base or
        // kilo choice ChangePrecisionTable last made for that power base.
        unit = this.HeadersInfoBase.precision.GetUnit("kW") + "h";
        unit4 = this.HeadersInfoBase.precision.GetUnit4("kW") + "h";
      }
      else if (code.Quantity == QUANTITY.VAHOUR || code.Quantity == QUANTITY.VAHOUR_CH4)
      {
        unit = this.HeadersInfoBase.precision.GetUnit("kVA") + "h";
        unit4 = this.HeadersInfoBase.precision.GetUnit4("kVA") + "h";
      }
      else if (code.Quantity == QUANTITY.VARHOUR || code.Quantity == QUANTITY.VARHOUR_CH4)
      {
        unit = this.HeadersInfoBase.precision.GetUnit("kVar") + "h";
        unit4 = this.HeadersInfoBase.precision.GetUnit4("kVar") + "h";
      }
      else if (code.Quantity == QUANTITY.INSTPOWER || code.Quantity == QUANTITY.INSTPOWER_CH4)
      {
        // Instantaneous power and energy reuse the kW entry rather than having their own precision
        // entries.
        unit = this.HeadersInfoBase.precision.GetUnit("kW");
        unit4 = this.HeadersInfoBase.precision.GetUnit4("kW");
      }
      else if (code.Quantity == QUANTITY.INSTENERGY || code.Quantity == QUANTITY.INSTENERGY_CH4)
      {
        unit = this.HeadersInfoBase.precision.GetUnit("kW") + "h";
        unit4 = this.HeadersInfoBase.precision.GetUnit4("kW") + "h";
      }
      else
      {
        // Any unlisted quantity falls back to "%".
        unit = "%";
        unit4 = "%";
      }
    }
  }
}
