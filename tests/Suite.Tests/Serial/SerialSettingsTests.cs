using System;
using System.IO;
using System.Windows.Forms;
using RalneVo.Serial.v2;
using Suite.Tests.ClassLibraries;
using Xunit;

namespace Suite.Tests.Serial
{
    public class SerialSettingsTests
    {
        private static void EditLaserSettings()
        {
            using (SerialSettings form = new SerialSettings())
            {
                form.serialSettingsKey = "Laser";
                form.Show();
                Func<string, Control> find = name => form.Controls.Find(name, true)[0];
                IniDomain.Set("shown", new[]
                {
                    ((RadioButton)find("rbCom2")).Checked, find("rbCom1").Enabled, ((RadioButton)find("rbBR19200")).Checked,
                    ((RadioButton)find("rbParityEven")).Checked, ((RadioButton)find("rbDB7")).Checked
                });
                IniDomain.Set("responseShown", find("txtResponseTime").Text);

                ((RadioButton)find("rbBR9600")).Checked = true;
                find("txtRetryCount").Text = "6";
                ((Button)find("btOK")).PerformClick();
            }
            Rs232 saved = new Rs232();
            saved.ReadComSettings("Laser");
            IniDomain.Set("saved", new[] { saved.Port, saved.BaudRate, (int)saved.Parity, saved.DataBit, saved.ResponseTime, saved.RetryCount });
        }

        [Fact]
        public void TheDialogShowsTheSettingsOfItsKeyAndSavesThemOnOk()
        {
            using (ModbusSlave slave = new ModbusSlave())
            {
                IniDomain.Run(dir =>
                    "[Serial]\r\nCOM1=" + Path.Combine(dir, "none") + "\r\nCOM2=" + slave.Port + "\r\nCOM3=" + Path.Combine(dir, "none") +
                    "\r\nCOM4=" + Path.Combine(dir, "none") + "\r\nCOM5=" + Path.Combine(dir, "none") + "\r\n" +
                    "[Laser]\r\nPort=2\r\nBaudRate=19200\r\nParity=2\r\nDataBit=7\r\nResponseTime=250\r\nRetryCount=4\r\n",
                    EditLaserSettings, d =>
                    {
                        Assert.Equal(new[] { true, false, true, true, true }, d.GetData("shown"));
                        Assert.Equal("250", d.GetData("responseShown"));
                        Assert.Equal(new[] { 2, 9600, 2, 7, 250, 6 }, d.GetData("saved"));
                    }, typeof(Rs232));
            }
        }
    }
}
