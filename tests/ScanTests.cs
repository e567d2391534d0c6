/*
 * Checks the ladder instruction set one scan at a time. Each test loads a short program with Load,
 * sets inputs with Set, calls Scan and reads the outputs afterwards. Because Scan is driven by
 * hand, each result depends only on the inputs set before that call and on earlier scans for edge,
 * pulse, timer and counter state. The first test feeds an input through the Model scene's injector
 * zone instead of Set, and the last runs the scan through Simulation.Start and ends it from the
 * ControlPanel.
 */
using System.Threading;
using Data;
using UnityEngine;
using Xunit;
using static Ladder;

public class ScanTests
{
    [Fact]
    public void InjectorInZoneBTurnsItsContactOnForLd()
    {
        Engine.Load("Model");
        // Injector1 entering InjectorZoneB closes X3C and leaving opens it; each change reaches Y1
        // only on the following Scan.
        Load("LD X3C", "OUT Y1");
        GameObject zone = GameObject.Find("InjectorZoneB");
        zone.SendMessage("OnTriggerEnter", Collider("Injector1"));
        Scan();
        Assert.True(On("Y1"));
        zone.SendMessage("OnTriggerExit", Collider("Injector1"));
        Scan();
        Assert.False(On("Y1"));
    }

    [Fact]
    public void PlainAndIContactsInLdAndOr()
    {
        // All four input combinations are tried against the four rungs. For example, with X1 off
        // and X2 on, Y4 (LD X1, ORI X2) is off because neither X1 nor the inverted X2 conducts.
        Load("LD X1", "AND X2", "OUT Y1", "LDI X1", "ANI X2", "OUT Y2", "LD X1", "OR X2", "OUT Y3", "LD X1", "ORI X2", "OUT Y4");
        foreach (bool x1 in new[] { false, true })
        {
            foreach (bool x2 in new[] { false, true })
            {
                Set("X1", x1);
                Set("X2", x2);
                Scan();
                Assert.Equal(x1 && x2, On("Y1"));
                Assert.Equal(!x1 && !x2, On("Y2"));
                Assert.Equal(x1 || x2, On("Y3"));
                Assert.Equal(x1 || !x2, On("Y4"));
            }
        }
    }

    [Fact]
    public void EdgeContactsCloseForOneScan()
    {
        // X2 is set and scanned first so the ANDP rung's left side is already closed when X1
        // rises. The first scan with X1 on is the rising edge and the next is not; the same two
        // steps repeat for the falling edge after X1 goes off.
        Load("LDP X1", "OUT Y1", "LDF X1", "OUT Y2", "LD X2", "ANDP X1", "OUT Y3", "LD X3", "ORF X1", "OUT Y4");
        Set("X2", true);
        Scan();
        Set("X1", true);
        Scan();
        Assert.True(On("Y1") && On("Y3"));
        Assert.False(On("Y2") || On("Y4"));
        Scan();
        Assert.False(On("Y1") || On("Y3"));
        Set("X1", false);
        Scan();
        Assert.True(On("Y2") && On("Y4"));
        Scan();
        Assert.False(On("Y2") || On("Y4"));
    }

    [Fact]
    public void OrbAndAnbJoinBlocks()
    {
        // In the first scan X1 and X2 close the first AND block, so Y1 is on, while X3 and X4 off
        // leave ANB's second OR block open, so Y2 is off. With X1 and X3 alone, both AND blocks
        // open but both OR blocks close. Clearing X1 then opens the first OR block.
        Load("LD X1", "AND X2", "LD X3", "AND X4", "ORB", "OUT Y1", "LD X1", "OR X2", "LD X3", "OR X4", "ANB", "OUT Y2");
        Set("X1", true);
        Set("X2", true);
        Scan();
        Assert.True(On("Y1"));
        Assert.False(On("Y2"));
        Set("X2", false);
        Set("X3", true);
        Scan();
        Assert.False(On("Y1"));
        Assert.True(On("Y2"));
        Set("X1", false);
        Scan();
        Assert.False(On("Y2"));
    }

    [Fact]
    public void InvInvertsTheRung()
    {
        // X1 is still off at the first scan, so INV turns the open contact into a live rung.
        Load("LD X1", "INV", "OUT Y1");
        Scan();
        Assert.True(On("Y1"));
        Set("X1", true);
        Scan();
        Assert.False(On("Y1"));
    }

    [Fact]
    public void OutDrivesYAndMAndTheirContacts()
    {
        // M0 is written before it is read, so LD M0 and LDI M0 in the same scan already see the
        // new value.
        Load("LD X1", "OUT M0", "LD M0", "OUT Y1", "LDI M0", "OUT Y2");
        Scan();
        Assert.False(On("M0") || On("Y1"));
        Assert.True(On("Y2"));
        Set("X1", true);
        Scan();
        Assert.True(On("M0") && On("Y1"));
        Assert.False(On("Y2"));
        Set("X1", false);
        Scan();
        Assert.False(On("M0") || On("Y1"));
        Assert.True(On("Y2"));
    }

    [Fact]
    public void SetHoldsUntilRst()
    {
        // X1 and X2 are each held for only one scan. Y1 staying on after X1 drops shows that SET
        // latches, and going off after X2 drops shows that RST clears it.
        Load("LD X1", "SET Y1", "LD X2", "RST Y1", "LD Y1", "OUT Y2");
        Set("X1", true);
        Scan();
        Set("X1", false);
        Scan();
        Assert.True(On("Y1") && On("Y2"));
        Set("X2", true);
        Scan();
        Set("X2", false);
        Scan();
        Assert.False(On("Y1") || On("Y2"));
    }

    [Fact]
    public void TimerClosesAfterItsPresetAndTimesAgainAfterRst()
    {
        // The scan right after enabling comes before the K1 preset elapses, and the 150 ms sleep
        // is taken as long enough for it. T0 is therefore open and then closed in each round, and
        // the one-scan RST pulse restarts the timing for the next round.
        Load("LD X1", "OUT T0 K1", "LD T0", "OUT Y1", "LD X2", "RST T0");
        Set("X1", true);
        for (int round = 0; round < 2; round++)
        {
            Scan();
            Assert.False(On("Y1"));
            Thread.Sleep(150);
            Scan();
            Assert.True(On("Y1"));
            Set("X2", true);
            Scan();
            Set("X2", false);
        }
        // A RST after the timer's input has turned it off leaves it off.
        Scan();
        Thread.Sleep(150);
        Scan();
        Set("X1", false);
        Set("X2", true);
        Scan();
        Scan();
        Assert.False(On("Y1"));
    }

    [Fact]
    public void CounterClosesAtItsPresetAndCountsAgainFromZeroAfterRst()
    {
        // The first scan records X1 off before any pulse. Y1 follows C0: off after the first X1
        // pulse, on after the second, and off again after one RST pulse, and the second round
        // shows the count restarting.
        Load("LD X1", "OUT C0 K2", "LD C0", "OUT Y1", "LD X2", "RST C0");
        Scan();
        for (int round = 0; round < 2; round++)
        {
            for (int pulse = 1; pulse <= 2; pulse++)
            {
                Set("X1", true);
                Scan();
                Set("X1", false);
                Scan();
                Assert.Equal(pulse == 2, On("Y1"));
            }
            Set("X2", true);
            Scan();
            Set("X2", false);
            Scan();
            Assert.False(On("Y1"));
        }
    }

    [Fact]
    public void PlsAndPlfPulseForOneScan()
    {
        // PLS drives M0 only in the scan where X1 rises, and PLF drives M1 only where it falls.
        // Each is off again on the next scan even though X1 has not changed.
        Load("LD X1", "PLS M0", "LD X1", "PLF M1", "LD M0", "OUT Y1", "LD M1", "OUT Y2");
        Scan();
        Set("X1", true);
        Scan();
        Assert.True(On("M0") && On("Y1"));
        Assert.False(On("M1"));
        Scan();
        Assert.False(On("M0") || On("Y1"));
        Set("X1", false);
        Scan();
        Assert.True(On("M1") && On("Y2"));
        Scan();
        Assert.False(On("M1") || On("Y2") || On("M0"));
    }

    [Fact]
    public void ScanThatStartRunsEndsOnControlPanelStop()
    {
        Engine.Load("Model");
        Load("LDI X1", "OUT Y1");
        // Start runs the scan repeatedly without Scan calls, and the loop waits up to about two
        // seconds for LDI X1 to close Y1. Once Stop and Settle have run, Simulation.times must not
        // grow over 100 ms.
        new Simulation().Start();
        for (int i = 0; i < 100 && !On("Y1"); i++)
        {
            Thread.Sleep(20);
        }
        Assert.True(On("Y1"));
        GameObject.Find("ControlPanel").SendMessage("Stop");
        Settle();
        int times = Simulation.times;
        Thread.Sleep(100);
        Assert.Equal(times, Simulation.times);
    }
}
