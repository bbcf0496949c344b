/*
 * Defines a Header subclass that adds no members beyond an empty parameterless constructor.
 */
namespace PowerView2
{ 
    class PowerPro_W_Record : Header
    {
        public PowerPro_W_Record()
        {
            
        }
    }
}
