/*
 * Receives MIDI input from the first winmm input device and keeps the latest state of each of
 * sixteen channels for polling. The constructor sets up the per-channel arrays, startMIDI opens
 * and starts the device with mip as callback, and winmm then calls mip with each message. mip
 * turns pitch-wheel messages into knob values with a changed flag, and note messages into button
 * states. getMIDIValue and getButtonState read those arrays, and the finalizer resets, stops and
 * closes the static handle.
 */
using System;
using System.Runtime.InteropServices;

namespace DemoEditor
{
    public class MIDI
    {
        /// <summary>
        /// The 14-bit pitch-wheel value is divided by this, so it maps to 0..1. For example, the
        /// centre 8192 gives about 0.5.
        /// </summary>
        const float maxValueProvided = 16383.0f;
        // create callback link
        public delegate void MidiInProc(IntPtr lphMidiIn, uint wMsg, IntPtr dwInstance, IntPtr dwParam1, IntPtr dwParam2);
        /// <summary>
        /// The static field keeps the callback delegate reachable while winmm holds it; if the
        /// delegate were collected, a later native call into it would fail.
        /// </summary>
        static MidiInProc mipd;

        /// <summary>
        /// Shared by every instance: the latest startMIDI overwrites it and any instance's
        /// finalizer closes it.
        /// </summary>
        static IntPtr hMidi;
        // midi handling

        [DllImport("Winmm.dll")]
        private static extern UInt32 midiInGetNumDevs();

        [DllImport("winmm.dll")]
        private static extern uint midiInOpen
         (
            out IntPtr lphMidiIn,
            IntPtr uDeviceID,
            MidiInProc dwCallback,
            IntPtr dwInstance,
            uint dwFlags
         );

        [DllImport("winmm.dll")]
        private static extern uint midiInStart(IntPtr hMidiIn);

        [DllImport("winmm.dll")]
        private static extern uint midiInReset(IntPtr hMidiIn);

        [DllImport("winmm.dll")]
        private static extern uint midiInStop(IntPtr hMidiIn);

        [DllImport("winmm.dll")]
        private static extern uint midiInClose(IntPtr hMidiIn);


        // callback function
        private void mip(IntPtr lphMidiIn, uint wMsg, IntPtr dwInstance, IntPtr dwParam1, IntPtr dwParam2)
        {
            int packed;
            int midiType;
            int midiChannel;
            int midiValue2;
            int midiValue3;

            switch (wMsg)
            {
                case 961:
                    Helper.verboseLine("midi opened");
                    break;
                case 962:
                    Helper.verboseLine("midi closed");
                    break;
                case 963: // parse
                    // A short message packs the status in the low byte and two data bytes above
                    // it, e.g. 0x4000E3 gives type 0xE, channel 3, value2 0 and value3 64.
                    packed = dwParam1.ToInt32();
                    midiType = (packed & 240) >> 4;
                    //	8-noteoff, 9-noteon, a-aftertouch, b-CC, E-pitchwheel
                    midiChannel = packed & 15;
                    midiValue2 = (packed & 65280) >> 8;
                    midiValue3 = (packed & 16711680) >> 16;
                    switch (midiType)
                    {
                        case 0xe:
                            // Value and flag are set under the same lock getMIDIValue takes, so a
                            // reader never sees the flag without its value.
                            lock (knobValueHasChanged)
                            {
                                // value3 carries the high seven bits and value2 the low seven, so
                                // the full 0..16383 range maps to 0..1.
                                knobValues[midiChannel] = ((midiValue3 << 7 | midiValue2) / maxValueProvided);
                                knobValueHasChanged[midiChannel] = true;
                            }
                            break;
                        case 0xb:
                            Helper.verboseLine("control " + midiValue2 + " vel " + midiValue3);
                            break;
                        case 0x9:
                            // A note-on with value3 0 counts as a release.
                            if (midiValue3 == 0) buttonIsPressed[midiChannel] = false;
                            else buttonIsPressed[midiChannel] = true;
                            break;
                        case 0x8:
                            buttonIsPressed[midiChannel] = false;
                            break;
                        case 0x1: break;
                        case 0x7: break;
                        case 0xa: break;
                        default: break;
                    }
                    break;
                default:
                    Helper.verboseLine("unknown msg " + wMsg + " inst " + dwInstance + " par1 " + dwParam1 + " par2 " + dwParam2);
                    break;
            }
        }

        Form1 owner;
        public MIDI(Form1 owner)
        {
            this.owner = owner;
            UInt32 result = midiInGetNumDevs();
            Helper.verboseLine("MIDI devices " + midiInGetNumDevs());

            knobValues = new float[16];
            knobValueHasChanged = new bool[16];
            buttonIsPressed = new bool[16];
            // Knobs start at 0.5, the pitch wheel's centre, and unchanged, so a first getMIDIValue
            // returns false with 0.5.
            for (int i = 0; i < 16; i++) { knobValues[i] = 0.5f; knobValueHasChanged[i] = false; buttonIsPressed[i] = false; }
        }
        ~MIDI()
        {
            // stop midi
            uint result;
            Helper.verboseLine("stopping midi input");
            // Reset, stop and close run in that order on the finalizer thread, and each nonzero
            // result is only logged.
            result = midiInReset(hMidi);
            if (result != 0) Helper.verboseLine("ERROR IN midiInReset " + result);
            result = midiInStop(hMidi);
            if (result != 0) Helper.verboseLine("ERROR IN midiInStop " + result);
            result = midiInClose(hMidi);
            if (result != 0) Helper.verboseLine("ERROR IN midiInClose " + result);
        }

        float[] knobValues;
        bool[] knobValueHasChanged;
        bool[] buttonIsPressed;

        /// <summary>
        /// Returns true once per change, because the flag is cleared as it is read, while value
        /// always holds the latest position. channel must be 0..15.
        /// </summary>
        public bool getMIDIValue(int channel, out float value)
        {
            lock (knobValueHasChanged)
            {
                bool result = knobValueHasChanged[channel];
                knobValueHasChanged[channel] = false;
                value = knobValues[channel];
                return result;
            }
        }
        public bool getButtonState(int channel)
        {
            return buttonIsPressed[channel];
        }


        public void startMIDI()
        {
            // init midi
            mipd = mip;
            IntPtr dw = new IntPtr(0);
            uint result;
            // Device ID 0 selects the first input device, and the open result is only logged.
            result = midiInOpen(out hMidi, dw, mipd, dw, 0x00030000 | 0x00000020); // CALLBACK_FUNCTION=0x00030000
            switch (result)
            {
                case 0: Helper.verboseLine("midiInOpen successful. handle=" + hMidi); break;
                case 4: Helper.verboseLine("allocated"); break;
                case 2: Helper.verboseLine("bad device"); break;
                case 10: Helper.verboseLine("invalid flag"); break;
                case 11: Helper.verboseLine("invalid param"); break;
                case 7: Helper.verboseLine("no memory"); break;
                default: Helper.verboseLine("unknown error code " + result); break;
            }

            // start midi
            result = midiInStart(hMidi);
            // midiInStart runs whatever the open result was, and its error code is only logged.
            if (result != 0) Helper.verboseLine("ERROR IN midiInStart " + result);
        }
    }
}
