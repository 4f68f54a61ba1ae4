using System;
using System.IO;
using System.Threading;
using Xunit;

namespace LanleLia.Tests
{
    public class SoundTests
    {
        [Fact]
        public void FinishSoundPlaysThroughTheSoundDevice()
        {
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(Hosts.Stubs, "alsa.conf"));
            string resources = Path.Combine(Path.GetDirectoryName(Hosts.Stubs), "src", "Resources");
            string folder = TempFiles.Folder();

            foreach (var sound in new[] { (Functions.FinishSound.Success, "chimes.wav"), (Functions.FinishSound.Stopped, "Information.wav") })
            {
                string output = Path.Combine(folder, sound.Item2);
                Environment.SetEnvironmentVariable("LANLELIA_SOUND_OUT", output);
                // Mono's SoundPlayer leaves its ALSA device open until it is finalized, and the
                // file device writes the last buffer on close: play on a thread that ends, then collect.
                var player = new Thread(() => Functions.PlayFinishSound(sound.Item1));
                player.Start();
                Assert.True(player.Join(10000));
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Assert.Equal(new FileInfo(Path.Combine(resources, sound.Item2)).Length, new FileInfo(output).Length);
            }
        }
    }
}
