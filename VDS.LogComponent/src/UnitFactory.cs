/*
 * Creates log units and items behind the IUnit and IItem interfaces; each method passes its
 * arguments unchanged to a Unit or Item constructor, so callers need not name those classes.
 */
using System;
using VDS.LogComponent.LogStorage;

namespace VDS.LogComponent {
    internal class UnitFactory
    {
        public static IUnit CreateUnit(DateTime time, string trigger, string successful, IItem[] items) { return new Unit(time, trigger, successful, items); }
        public static IUnit CreateUnit(System.DateTime time, string trigger, string successful, string path) { return new Unit(time, trigger, successful, path); }
        public static IUnit CreateUnit(System.DateTime time, string trigger) { return new Unit(time, trigger); }
        public static IItem CreateItem(ItemType type, string id, string command) { return new Item(type, id, command); }
    }
}
