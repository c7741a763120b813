using System;
using System.Collections.Generic;
using System.Reflection;
using Simulator;
using VDS.Units;
using VDS.Utils;
using Xunit;

namespace VDS.Tests
{
    /// <summary>
    /// The reprogramming page's forced-flash check (Vehicle.CheckFlash) over the middleware, answered
    /// from BP12.ecu: the BCM answers its hardware number "1000200" to 22F191.
    /// </summary>
    public class ReprogrammingTests
    {
        /// <summary>A group (FK byte 0 masked F0 equal 10) of the EMS being flashed and the BCM, whose part number should be bcmPart.</summary>
        private static Vehicle VehicleWithGroup(string bcmPart)
        {
            FlashGroup group = new FlashGroup { GroupID = "1", FKIndexStr = "0", FKMaskStr = "F0", FKEqualStr = "10" };
            FlashGroupFamily ems = new FlashGroupFamily { FamilyName = "EMS" };
            ems.ECUs.Add(new FlashGroupECU { ECUName = "EMS_11025800", HardwareNumbers = new List<string> { "HW1" } });
            FlashGroupFamily bcm = new FlashGroupFamily { FamilyName = "BCM" };
            bcm.ECUs.Add(new FlashGroupECU { ECUName = "BCM_11000200", PartReq = "22F191", PartRes = "62F191", PartIndex = "3", PartLength = "7", PartNumber = bcmPart });
            group.Familys.Add(ems);
            group.Familys.Add(bcm);
            Vehicle vehicle = new Vehicle();
            vehicle.FlashGroups.Add(group);
            return vehicle;
        }

        /// <summary>
        /// F3, program ECU opens the reprogramming page; its search checks the forced flash of the
        /// selected ECU's group (Vehicle.CheckFlash) with the feature key read from the vehicle.
        /// </summary>
        [Fact]
        public void ForcesTheGroupsFlashWhereAnotherEcuAnswersAnotherPartNumber()
        {
            VDSForm form = ProgrammingWindow.Open(ProgrammingWindow.WithBcm("BP12"), f => f.myButtonProgramECU);
            Assert.Equal("_programECU", ProgrammingWindow.Field<System.Windows.Forms.TabControl>(form, "myTabControlProgramming").SelectedTab.Name);
            MiddleWare mw = VDSCore.MiddleWare;
            try
            {
                Vehicle vehicle = VehicleWithGroup("1000201");
                Assert.True(vehicle.CheckFlash("EMS", "EMS_11025800", "HW1", "15AA"));
                MasterFlashGroup current = vehicle.CurrentMasterFlashGroup;
                Assert.Equal("EMS_11025800", current.MasterFlashGroupECU.ECUName);
                Assert.Equal("1000200", current.FlashGroupECUs[1].ReadPartNumber);

                // Once the forced flash has begun, the next ECU of the group is flashed in it.
                current.haveBeginFlash = true;
                Assert.True(vehicle.CheckFlash("BCM", "BCM_11000200", "", "15AA"));
                Assert.Same(current, vehicle.CurrentMasterFlashGroup);
                Assert.Equal("BCM", current.CurrentFlashGroupECU.FamilyName);

                // Same part number, FK outside the group's condition, or another hardware: no forced flash.
                Assert.False(VehicleWithGroup("1000200").CheckFlash("EMS", "EMS_11025800", "HW1", "15AA"));
                Assert.False(VehicleWithGroup("1000201").CheckFlash("EMS", "EMS_11025800", "HW1", "25AA"));
                Assert.False(VehicleWithGroup("1000201").CheckFlash("EMS", "EMS_11025800", "HW2", "15AA"));
            }
            finally
            {
                mw.GALBERACloseVehicle();
            }
        }
    }
}
