using System;
using System.IO;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Events.AppSettings;
using Xunit;

namespace FENSATRA.Tests.App
{
    /// <summary>
    /// 软件设置：默认值、只保存给了值的项、省份专业，存入设置文件后由新的处理者读回
    /// </summary>
    public class AppSettingTests : IDisposable
    {
        private readonly AppBus _app = new AppBus();

        public void Dispose() => _app.Dispose();

        private GetAppSettingCommand.Setting ReadBack()
        {
            // A new AppBus over the same folder reads the file, so the values come from disk and
            // not from the first handlers' memory.
            using (var again = new AppBus(_app.SettingsFolder))
            {
                return again.Send(new GetAppSettingCommand()).ReturnSetting;
            }
        }

        [Fact]
        public void GivenSettingsAreSavedAndTheRestKept()
        {
            var defaults = _app.Send(new GetAppSettingCommand()).ReturnSetting;
            Assert.Equal((true, true, true, false, 30, 30, 1, 2, 90, 100, 1),
                (defaults.ShowQuickNav, defaults.AutoFillTableNumber, defaults.AutoFillCurrentDataTime, defaults.CenterPrint, defaults.BackFileKeepDays, defaults.ProjectTrashKeepDays,
                 defaults.RandomDecimalDigits, defaults.RandomLess2DecimalDigits, defaults.RandomPassPercentStart, defaults.RandomPassPercentEnd, defaults.PassRateDecimalDigits));

            _app.Send(new SaveAppSettingCommand { ShowQuickNav = false, CenterPrint = true, BackFileKeepDays = 7, TableFont = "宋体", RandomPassPercentStart = 80, OriginalRecordTable = "MB:原始记录" });
            // The second save gives only two values. Values from the first save must survive it.
            _app.Send(new SaveAppSettingCommand { SigleColorPrint = true, PassRateDecimalDigits = 2 });

            var setting = ReadBack();
            Assert.Equal((false, true, true, 7, "宋体", 80, "MB:原始记录", true, 2),
                (setting.ShowQuickNav, setting.CenterPrint, setting.AutoFillTableNumber, setting.BackFileKeepDays, setting.TableFont, setting.RandomPassPercentStart, setting.OriginalRecordTable, setting.SigleColorPrint, setting.PassRateDecimalDigits));
            // Items never given keep their defaults. ProvinceId has no default and stays null.
            Assert.Equal((30, 100, (int?)null), (setting.ProjectTrashKeepDays, setting.RandomPassPercentEnd, setting.ProvinceId));
        }

        [Fact]
        public void ProvinceAndProfessionAreSavedAndAnnounced()
        {
            // The catcher is subscribed before the save, so the published event is not missed.
            var announced = _app.Catch<SaveProvinceAndProfessionEvent>();
            _app.Send(new SaveAppSettingCommand { UserFont = "黑体" });
            _app.Send(new SaveProvinceAndProfessionCommand { ProvinceId = 11, ProfessionId = 2 });

            var @event = announced.Wait();
            Assert.Equal((11, 2), (@event.ProvinceId, @event.ProfessionId));
            var setting = ReadBack();
            Assert.Equal(((int?)11, (int?)2, "黑体"), (setting.ProvinceId, setting.ProfessionId, setting.UserFont));
        }

        [Fact]
        public void UnreadableSettingsFileGivesTheDefaults()
        {
            var file = IOUtils.PathCombine(_app.SettingsFolder, "用户", "Data", "appSetting.json");
            IOUtils.CreateDirectoryForFileIfNot(file);
            // Invalid JSON makes the settings read return the defaults instead of throwing.
            File.WriteAllText(file, "{不是设置");

            var setting = _app.Send(new GetAppSettingCommand()).ReturnSetting;
            Assert.Equal((true, 30, 90), (setting.ShowQuickNav, setting.BackFileKeepDays, setting.RandomPassPercentStart));
        }
    }
}
