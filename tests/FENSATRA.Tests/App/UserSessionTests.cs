using System;
using System.Collections.Generic;
using System.Linq;
using FENSATRA.App.v2.Utils;
using NY.Common.Exceptions;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Commands.UserSession.Authentications;
using WELMEREL.AppContract.Commands.UserSession.UserStates;
using WELMEREL.AppContract.Configs;
using WELMEREL.AppContract.Events.UserSession;
using WELMEREL.AppContract.Models;
using WELMEREL.Contract.Configs;
using Xunit;

namespace FENSATRA.Tests.App
{
    /// <summary>
    /// 会话：一次只接受一个登录；VIP 按各省到期时间判断，加密狗登录还要插着狗（这里始终没有狗）
    /// </summary>
    public class UserSessionTests : IDisposable
    {
        private readonly AppBus _app = new AppBus();

        public void Dispose() => _app.Dispose();

        /// <summary>
        /// Stores one key per province. A null expiry is stored as null and counts as VIP without
        /// an end, as province 13 shows.
        /// </summary>
        private void SetVip(int provinceId, DateTime? expire)
        {
            _app.Send(new UpdateUserStateCommand { UserStates = new Dictionary<string, string> { { UserStateKeys.GetVipProvinceExpireDateTimeKey(provinceId), expire?.ToString() } } });
        }

        private bool HasVip(int provinceId)
        {
            return _app.Send(new CheckHasVipPermissionCommand(provinceId)).ReturnHasPermission;
        }

        [Fact]
        public void OneLoginIsHeldAndASecondRefused()
        {
            // Without a login, asking for the account name throws "未登录", while both info queries
            // return null.
            Assert.Equal("未登录", Assert.Throws<BizException>(() => _app.Send(new GetUserAccountNameCommand())).Message);
            Assert.Null(_app.Send(new GetLoginUserInfo2Command()).ReturnUserInfo);
            Assert.Null(_app.Send(new GetLoginUserInfoCommand()).ReturnResult);

            _app.Send(new NetAuthenticationCommand { LoginName = "zhang", UserName = "张三" });
            // Once logged in, any second login, net or dongle, is refused and the first one stays.
            Assert.Equal("重复登录", Assert.Throws<BizException>(() => _app.Send(new NetAuthenticationCommand { LoginName = "li", UserName = "李四" })).Message);
            Assert.Throws<BizException>(() => _app.Send(new Dog1AuthenticationCommand { LoginName = "wang", HardwareId = "hw" }));
            Assert.Throws<BizException>(() => _app.Send(new Dog2AuthenticationCommand { DogNumber = "0100", HardwareId = "hw" }));

            Assert.Equal("张三", _app.Send(new GetUserAccountNameCommand()).ReturnAccountName);
            var info = _app.Send(new GetLoginUserInfo2Command()).ReturnUserInfo;
            Assert.Equal((LoginType.NetLogin, "zhang", "张三"), (info.LoginType, info.LoginName, info.UserName));
            var result = _app.Send(new GetLoginUserInfoCommand()).ReturnResult;
            Assert.Equal((LoginType.NetLogin, "zhang", "张三"), (result.LoginType, result.NetLoginUserInfo.LoginName, result.NetLoginUserInfo.UserName));
        }

        [Fact]
        public void VipIsCheckedAgainstEachProvincesExpiry()
        {
            _app.Send(new NetAuthenticationCommand { LoginName = "zhang", UserName = "张三" });
            // 没有任何省份开通
            Assert.Throws<NotVipPermissionException>(() => _app.Send(new MakeSureIsVipOrThrowExceptionCommand(11)));
            Assert.False(HasVip(11));
            Assert.Null(_app.Send(new GetVipExpireDateTimeCommand(11)).ReturnResult);
            // Before any province key is set, every province in Provinces.ProvinceNames can be
            // seen.
            Assert.Equal(Provinces.ProvinceNames.Keys.OrderBy(m => m), _app.Send(new GetCanSeeProvincesCommand()).ReturnProvinceIdList.OrderBy(m => m));

            var expire = DateTime.Now.AddDays(30);
            SetVip(11, expire);
            // Yesterday's expiry gives no VIP. Province 14 is never set and gives none either.
            SetVip(12, DateTime.Now.AddDays(-1));
            SetVip(13, null);
            _app.Send(new MakeSureIsVipOrThrowExceptionCommand(11));
            _app.Send(new MakeSureIsVipOrThrowExceptionCommand(13));
            Assert.Throws<NotVipPermissionException>(() => _app.Send(new MakeSureIsVipOrThrowExceptionCommand(12)));
            Assert.Throws<NotVipPermissionException>(() => _app.Send(new MakeSureIsVipOrThrowExceptionCommand(14)));
            Assert.Equal((true, false, true), (HasVip(11), HasVip(12), HasVip(13)));
            // Compared as text because the value was stored through DateTime.ToString(), which
            // drops fractions of a second.
            Assert.Equal(expire.ToString(), _app.Send(new GetVipExpireDateTimeCommand(11)).ReturnResult.VipExiredDateTime.Value.ToString());
            // Once keys exist, only provinces with a valid VIP are visible: 11 (future expiry) and
            // 13 (no expiry), but not 12.
            Assert.Equal(new[] { 11, 13 }, _app.Send(new GetCanSeeProvincesCommand()).ReturnProvinceIdList.OrderBy(m => m));
        }

        [Fact]
        public void ChangedUserStatesAreAnnounced()
        {
            var changed = _app.Catch<UserStateChangeEvent>();
            // 新增的键也通知，值未变的不通知
            _app.Send(new UpdateUserStateCommand { UserStates = new Dictionary<string, string> { { UserStateKeys.IsEditor, "true" }, { UserStateKeys.CanUploadLi, "True" } } });
            changed.Wait();
            // Reset so that the next wait only sees an event raised by a later update.
            changed.Done.Reset();
            _app.Send(new UpdateUserStateCommand { UserStates = new Dictionary<string, string> { { UserStateKeys.IsEditor, "true" }, { UserStateKeys.CanUploadLi, "True" } } });
            // The same values as before raise no event within half a second.
            Assert.False(changed.Done.Wait(TimeSpan.FromSeconds(0.5)));
            // "true" leaves IsEditor false, while "True" makes CanUploadLi true.
            Assert.Equal((false, true), (_app.Send(new CheckIsEditorCommand()).ReturnStatus, _app.Send(new CheckCanUploadLiCommand()).ReturnStatus));

            // Changing only the case of IsEditor's value counts as a change and is announced.
            _app.Send(new UpdateUserStateCommand { UserStates = new Dictionary<string, string> { { UserStateKeys.IsEditor, "True" }, { UserStateKeys.CanUploadLi, "True" } } });
            changed.Wait();
            Assert.True(_app.Send(new CheckIsEditorCommand()).ReturnStatus);
        }

        [Fact]
        public void DongleLoginsAreRefusedVipWithoutTheDongle()
        {
            _app.Send(new Dog1AuthenticationCommand { LoginName = "wang", HardwareId = "hw1" });
            Assert.Equal("wang", _app.Send(new GetUserAccountNameCommand()).ReturnAccountName);
            // 狗1登录后各省都不限期，但没插狗
            Assert.Equal("请插入琐", Assert.Throws<NotVipPermissionException>(() => _app.Send(new MakeSureIsVipOrThrowExceptionCommand(11))).Message);
            Assert.False(HasVip(11));
            Assert.Null(_app.Send(new GetVipExpireDateTimeCommand(11)).ReturnResult);
            // After a Dog1 login, every province is visible.
            Assert.Equal(Provinces.ProvinceNames.Count, _app.Send(new GetCanSeeProvincesCommand()).ReturnProvinceIdList.Count);
        }

        [Fact]
        public void Dog2NumberNamesTheAccountAndItsProvince()
        {
            using (var other = new AppBus())
            {
                // The province id comes from the third and fourth characters of the dog number.
                // "0299X" gives 99, which is rejected, and "0213ABC" below gives 13.
                Assert.Equal("省份Id(99)非法", Assert.Throws<BizException>(() => other.Send(new Dog2AuthenticationCommand { DogNumber = "0299X" })).Message);
            }

            _app.Send(new Dog2AuthenticationCommand { DogNumber = "0213ABC", HardwareId = "hw2", ApiSignKey = "key" });
            Assert.Equal("0213ABC", _app.Send(new GetUserAccountNameCommand()).ReturnAccountName);
            var dog2 = _app.Send(new GetLoginUserInfoCommand()).ReturnResult.Dog2LoginUserInfo;
            Assert.Equal(("0213ABC", "hw2", "key"), (dog2.DogNumber, dog2.HardwareId, dog2.ApiSignKey));
            // 只有 13 省开通，但没插狗
            Assert.Equal(new[] { 13 }, _app.Send(new GetCanSeeProvincesCommand()).ReturnProvinceIdList);
            Assert.Throws<NotVipPermissionException>(() => _app.Send(new MakeSureIsVipOrThrowExceptionCommand(13)));
            Assert.False(HasVip(13));
        }
    }
}
