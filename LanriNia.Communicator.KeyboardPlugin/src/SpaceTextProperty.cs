using System;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.KeyboardPlugin
{
   /// <summary>
   ///  Property class for property with text to be used on "space" key
   /// </summary>
   internal class SpaceTextProperty : PluginPropertyClass<KeyboardDocument>
   {
      /// <summary>
      /// ID for property type
      /// </summary>
      public const string PluginPropertyID = "{012FCBED-D1DB-4ddc-884E-A7157E080C82}";
      /// <summary>
      /// Constructor for the property
      /// </summary>
      public SpaceTextProperty()
         : base(PluginPropertyID,
               PluginPropertyType.Range,
               "")
      {
      }
   }
}
