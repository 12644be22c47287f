/*
 * Keeps the login session and per-user state of one running client and answers bus commands about
 * them. One of three login kinds (two hardware dog kinds and a network account) is recorded once
 * per instance, and a second login attempt throws. Permission checks read VIP and MbView expiry
 * times out of a string dictionary of user states. Dog logins seed that dictionary with empty VIP
 * entries, and UpdateUserStateCommand later fills it and publishes a change event. A separate
 * history record of recently used projects and words is loaded lazily from a JSON file, cached,
 * changed in place and written back on each append.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using Newtonsoft.Json;
using FENSATRA.App.v2.Utils;
using FENSATRA.SecurityCode;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Commands.UserSession.Authentications;
using WELMEREL.AppContract.Commands.UserSession.UserStates;
using WELMEREL.AppContract.Configs;
using WELMEREL.AppContract.Events.UserSession;
using WELMEREL.AppContract.Models;
using WELMEREL.Contract.Configs;

namespace FENSATRA.App.BusHandlers
{
  /// <summary>
  /// 用户会话命令处理器
  /// </summary>
  public class UserSessionCommandHandlers :
    ICommandHandler<Dog1AuthenticationCommand>,
    ICommandHandler<Dog2AuthenticationCommand>,
    ICommandHandler<NetAuthenticationCommand>,
    ICommandHandler<GetLoginUserInfo2Command>,
    ICommandHandler<GetLoginUserInfoCommand>,
    ICommandHandler<GetUserAccountNameCommand>,
    ICommandHandler<MakeSureIsVipOrThrowExceptionCommand>,
    ICommandHandler<UpdateUserStateCommand>,
    ICommandHandler<GetCanSeeProvincesCommand>,
    ICommandHandler<GetCurrentAccountHistoryCommand>,
    ICommandHandler<AppendCurrentAccountHistoryCommand>,
    ICommandHandler<CheckIsEditorCommand>,
    ICommandHandler<CheckCanUploadLiCommand>,
    ICommandHandler<GetVipExpireDateTimeCommand>,
    ICommandHandler<CheckHasMbViewPermissionCommand>,
    ICommandHandler<CheckHasVipPermissionCommand>
  {
    #region 构造

    /// <summary>
    /// Stores the bus and logging services; the session starts with no login kind, an empty user
    /// state dictionary and no loaded history.
    /// </summary>
    public UserSessionCommandHandlers(
      ICommandSender commandSender,
      IEventPublisher eventPublisher,
      ILogFactory logFactory)
    {
      _commandSender = commandSender;
      _eventPublisher = eventPublisher;
      _logFactory = logFactory;
    }

    #endregion

    #region 处理器

    public void Handle(GetUserAccountNameCommand command)
    {
      // 检查身份验证
      string accountName;
      // _authenticationType is set only by the three authentication handlers, so a value here
      // means one of them ran and filled its matching info object.
      if (_authenticationType.HasValue)
      {
        switch (_authenticationType.Value)
        {
          case AuthenticationType.Dog1:
            accountName = _dog1Info.LoginName;
            break;
          case AuthenticationType.Dog2:
            // Dog2 logins have no login name, so the dog number serves as the account name.
            accountName = _dog2Info.DogNumber;
            break;
          case AuthenticationType.Net:
            accountName = _netInfo.UserName;
            break;
          default:
            // Only reached if the enum gains a member that is not handled here.
            throw new ArgumentOutOfRangeException("_authenticationType");
        }
      }
      else
      {
        // 用户未登录
        throw new BizException("未登录");
      }
      // 返回结果
      command.ReturnAccountName = accountName;
    }

    public void Handle(Dog1AuthenticationCommand command)
    {
      // One login per handler instance: any earlier login of any kind, even a different one,
      // rejects this command before any state is changed.
      if (_authenticationType.HasValue)
      {
        throw new BizException("重复登录");
      }
      // From here the handler is logged in as Dog1; nothing in this class clears
      // _authenticationType again.
      _authenticationType = AuthenticationType.Dog1;
      _dog1Info = new Dog1Info
      {
        LoginName = command.LoginName,
        HardwareId = command.HardwareId,
      };
      // 重置状态
      foreach (var province in Provinces.ProvinceNames)
      {
        // Every known province gets its VIP expiry key set to null. GetVipProvinceExpireDateTimes
        // reads a null or empty value as no expiry, so right after a Dog1 login every province
        // counts as VIP until UpdateUserStateCommand stores real dates.
        var key = UserStateKeys.GetVipProvinceExpireDateTimeKey(province.Key);
        // Existing entries are overwritten, so expiry dates stored before the login are cleared.
        if (_userStates.ContainsKey(key))
        {
          _userStates[key] = null;
        }
        else
        {
          _userStates.Add(key, null);
        }
      }
    }

    public void Handle(Dog2AuthenticationCommand command)
    {
      if (_authenticationType.HasValue)
      {
        throw new BizException("重复登录");
      }
      _authenticationType = AuthenticationType.Dog2;
      _dog2Info = new Dog2Info
      {
        DogNumber = command.DogNumber,
        HardwareId = command.HardwareId,
        ApiSignKey = command.ApiSignKey,
      };
      int? provienceId;
      // The first two characters of the dog number select its format; a number shorter than two
      // characters makes Substring throw ArgumentOutOfRangeException.
      var dogNumberVersionCode = command.DogNumber.Substring(0, 2);
      switch (dogNumberVersionCode)
      {
        // Format 01 carries no province, so every province is reset below.
        case Dog2Version1Code:
          provienceId = null;
          break;
        case Dog2Version2Code:
          // Format 02 carries a province ID in the third and fourth characters: for a dog number
          // starting with "0213", pid is 13. Non-digit characters make Convert.ToInt32 throw
          // FormatException, and a number shorter than four characters makes Substring throw.
          var pid = Convert.ToInt32(command.DogNumber.Substring(2, 2));
          // An ID of 00 is handled like format 01: no single province, so all are reset.
          if (pid != 0)
          {
            // A non-zero ID must be a key of Provinces.ProvinceNames; otherwise the login is
            // rejected with a BizException.
            if (!Provinces.ProvinceNames.ContainsKey(pid))
            {
              throw new BizException(string.Format("省份Id({0})非法", pid));
            }
            provienceId = pid;
          }
          else
          {
            provienceId = null;
          }
          break;
        default:
          // Any other prefix, such as "03", is rejected.
          throw new ArgumentOutOfRangeException("dogNumberVersionCode", string.Format("error dogNumberVersionCode:{0}", dogNumberVersionCode));
      }
        // 重置状态
        foreach (var province in Provinces.ProvinceNames)
      {
        // With a province ID, only that province's VIP key is seeded with null (VIP with no end
        // date). For ID 13, only the key for 13 is touched, and other provinces keep whatever
        // value they had. Keys that were never added stay absent, which the VIP checks treat as no
        // permission.
        if (provienceId == null || provienceId == province.Key)
        {
          var key = UserStateKeys.GetVipProvinceExpireDateTimeKey(province.Key);
          if (_userStates.ContainsKey(key))
          {
            _userStates[key] = null;
          }
          else
          {
            _userStates.Add(key, null);
          }
        }
      }
    }

    public void Handle(NetAuthenticationCommand command)
    {
      // Same one-login rule as the dog handlers.
      if (_authenticationType.HasValue)
      {
        throw new BizException("重复登录");
      }
      // Unlike dog logins, a network login seeds no VIP keys, so VIP checks depend only on states
      // pushed in by UpdateUserStateCommand.
      _authenticationType = AuthenticationType.Net;
      _netInfo = new NetInfo
      {
        LoginName = command.LoginName,
        UserName = command.UserName
      };
    }

    public void Handle(GetLoginUserInfo2Command command)
    {
      // No login is reported as a null result rather than an exception, unlike
      // GetUserAccountNameCommand.
      if (!_authenticationType.HasValue)
      {
        command.ReturnUserInfo = null;
        return;
      }
      switch (_authenticationType.Value)
      {
        case AuthenticationType.Net:
          command.ReturnUserInfo = new GetLoginUserInfo2Command.UserInfo
          {
            LoginType = LoginType.NetLogin,
            LoginName = _netInfo.LoginName,
            UserName = _netInfo.UserName,
          };
          break;
        case AuthenticationType.Dog1:
          // Dog1 has no separate user name, so the login name fills both fields.
          command.ReturnUserInfo = new GetLoginUserInfo2Command.UserInfo
          {
            LoginType = LoginType.Dog1Login,
            LoginName = _dog1Info.LoginName,
            UserName = _dog1Info.LoginName,
            HardwareId = _dog1Info.HardwareId,
          };
          break;
        case AuthenticationType.Dog2:
          // Dog2 fills the login name with the dog number and leaves UserName unset; its API sign
          // key is not exposed here, unlike in GetLoginUserInfoCommand.
          command.ReturnUserInfo = new GetLoginUserInfo2Command.UserInfo
          {
            LoginType = LoginType.Dog2Login,
            LoginName = _dog2Info.DogNumber,
            HardwareId = _dog2Info.HardwareId,
          };
          break;
        default:
          throw new ArgumentOutOfRangeException("_authenticationType");
      }
    }

    public void Handle(GetLoginUserInfoCommand command)
    {
      // Same null-on-no-login rule as GetLoginUserInfo2Command. Each login kind fills only its own
      // nested info object and leaves the others unset.
      if (!_authenticationType.HasValue)
      {
        command.ReturnResult = null;
        return;
      }
      switch (_authenticationType.Value)
      {
        case AuthenticationType.Net:
          command.ReturnResult = new GetLoginUserInfoCommand.ResultInfo
          {
            LoginType = LoginType.NetLogin,
            NetLoginUserInfo = new GetLoginUserInfoCommand.NetLoginUserInfo
            {
              LoginName = _netInfo.LoginName,
              UserName = _netInfo.UserName,
            },
          };
          break;
        case AuthenticationType.Dog1:
          command.ReturnResult = new GetLoginUserInfoCommand.ResultInfo
          {
            LoginType = LoginType.Dog1Login,
            Dog1LoginUserInfo = new GetLoginUserInfoCommand.Dog1LoginUserInfo
            {
              LoginName = _dog1Info.LoginName,
              HardwareId = _dog1Info.HardwareId,
            },
          };
          break;
        case AuthenticationType.Dog2:
          command.ReturnResult = new GetLoginUserInfoCommand.ResultInfo
          {
            LoginType = LoginType.Dog2Login,
            Dog2LoginUserInfo = new GetLoginUserInfoCommand.Dog2LoginUserInfo
            {
              DogNumber = _dog2Info.DogNumber,
              HardwareId = _dog2Info.HardwareId,
              ApiSignKey = _dog2Info.ApiSignKey,
            },
          };
          break;
        default:
          throw new ArgumentOutOfRangeException("_authenticationType");
      }
    }

    public void Handle(MakeSureIsVipOrThrowExceptionCommand command)
    {
      // The switch is on the nullable value. For Net logins or no login at all, no hardware check
      // is made and only the stored expiry dates decide. For dog logins, the matching dog must be
      // present according to DogCore at the time of the call.
      switch (_authenticationType)
      {
        case AuthenticationType.Dog1:
          if (!DogCore.Dog1Exists())
          {
            throw new NotVipPermissionException("请插入琐");
          }
          break;
        case AuthenticationType.Dog2:
          if (!DogCore.Dog2Exists())
          {
            throw new NotVipPermissionException("请插入琐");
          }
          break;
      }
      // The map is rebuilt from _userStates on every call, so changes made by
      // UpdateUserStateCommand take effect at once.
      var vipExpireDateTimes = GetVipProvinceExpireDateTimes();
      if (vipExpireDateTimes.ContainsKey(command.ProvinceId))
      {
        var vipExpireDateTime = vipExpireDateTimes[command.ProvinceId];
        // A null expiry means no end date and passes. Otherwise the current local time must not be
        // after the expiry, so an expiry one hour ago fails. A province missing from the map also
        // falls through to the throw.
        if (vipExpireDateTime == null || DateTime.Now <= vipExpireDateTime.Value)
        {
          return;
        }
      }
      throw new NotVipPermissionException();
    }

    public void Handle(UpdateUserStateCommand command)
    {
      // A null or empty list is ignored, and no event is raised.
      if (command.UserStates?.Count > 0)
      {
        var allVipProvinceUpdated = false;
        foreach (var userState in command.UserStates)
        {
          if (_userStates.ContainsKey(userState.Key))
          {
            // Values are compared as strings with ordinal equality. The change event is raised
            // when an existing key gets a different value or when a new key is added.
            if (_userStates[userState.Key] != userState.Value)
            {
              _userStates[userState.Key] = userState.Value;
              // Set for any changed key, whether VIP-related or not.
              allVipProvinceUpdated = true;
            }
          }
          else
          {
            _userStates.Add(userState.Key, userState.Value);
            allVipProvinceUpdated = true;
          }
        }
        // At most one UserStateChangeEvent is raised per command, however many keys changed, and
        // only after all of them are stored.
        if (allVipProvinceUpdated)
        {
          // 广播状态改变消息
          _eventPublisher.Publish(new UserStateChangeEvent
          {
            DateTime = DateTime.Now,
          });
        }
      }
    }

    public void Handle(GetCanSeeProvincesCommand command)
    {
      var provinceIdList = new List<int>();
      // Uses the same expiry rule as MakeSureIsVipOrThrowExceptionCommand, but without the dog
      // presence check.
      var vipExpireDateTimes = GetVipProvinceExpireDateTimes();
      if (vipExpireDateTimes?.Count > 0)
      {
        foreach (var item in vipExpireDateTimes)
        {
          var provinceId = item.Key;
          var vipExpireDateTime = item.Value;
          if (vipExpireDateTime == null || DateTime.Now <= vipExpireDateTime.Value)
          {
            provinceIdList.Add(provinceId);
          }
        }
      }
      // 设置返回值
      if (provinceIdList.Count > 0)
      {
        command.ReturnProvinceIdList = provinceIdList;
      }
      else
      {
        // If no province passes, the result falls back to every key of Provinces.ProvinceNames
        // instead of an empty list. This happens, for example, before any state is stored or when
        // every stored date has expired.
        command.ReturnProvinceIdList = Provinces.ProvinceNames.Mapping((NY.Common.Delegates.XFunc<int, KeyValuePair<int, string>>)(m => m.Key));
      }
    }

    public void Handle(GetCurrentAccountHistoryCommand command)
    {
      // Loads or reuses the cached history; the same record is returned whichever account is
      // logged in, because the file path does not depend on the login.
      var data = GetCurrentAccountData();
      // 设置返回值
      var resultData = new GetCurrentAccountHistoryCommand.Data
      {
        LastOpenPartCreateTabIndexOfFasAdd = data.LastOpenPartCreateTabIndexOfFasAdd,
        LastSelectedOriginalRecordId = data.LastSelectedOriginalRecordId,
        LastOpenProjectExampleId = data.LastOpenProjectExampleId,
        NearestInfoNumberCategoryCodes = data.NearestInfoNumberCategoryCodes,
        NearestInfoNumberCategorySecondCodes = data.NearestInfoNumberCategorySecondCodes,
        NearestInfoNumberProjectCodes = data.NearestInfoNumberProjectCodes,
        NearestInfoNumberProjectTypeCodes = data.NearestInfoNumberProjectTypeCodes,
        NearestOpenProjects = data.NearestOpenProjects,
        NearestReplaceToWords = data.NearestReplaceToWords,
        NearestReplaceWords = data.NearestReplaceWords,
        NearestSearchWords = data.NearestSearchWords,
        ProjectLastOpenIds = data.ProjectLastOpenIds,
        Id = _netInfo?.LoginName
      };
      // Id comes from the network login name and is null for dog logins or no login. The list and
      // dictionary references are handed over as they are, so they are the cached objects
      // themselves.
      command.ReturnData = resultData;
    }

    public void Handle(AppendCurrentAccountHistoryCommand command)
    {
      // Each field of the command is optional: null or empty values leave the stored value as it
      // is, and the whole record is saved once at the end.
      var data = GetCurrentAccountData();
      // 更新数据
      if (command.LastOpenPartCreateTabIndexOfFasAdd != null)
      {
        data.LastOpenPartCreateTabIndexOfFasAdd = command.LastOpenPartCreateTabIndexOfFasAdd.Value;
      }
      if (!string.IsNullOrEmpty(command.LastOpenProjectExampleId))
      {
        data.LastOpenProjectExampleId = command.LastOpenProjectExampleId;
      }
      // Recent lists keep the newest item first, without duplicates. Removing and then inserting
      // at index 0 moves an existing entry to the front, so [a, b, c] plus b becomes [b, a, c].
      if (!string.IsNullOrEmpty(command.NearestOpenProject))
      {
        if (data.NearestOpenProjects == null)
        {
          data.NearestOpenProjects = new List<string>();
        }
        data.NearestOpenProjects.Remove(command.NearestOpenProject);
        data.NearestOpenProjects.Insert(0, command.NearestOpenProject);
        // The list is cut to its first ten items with Take, so the oldest entry drops off when an
        // eleventh is added.
        data.NearestOpenProjects = data.NearestOpenProjects.Take(10);
      }
      // ProjectLastOpenId pairs a key (Item1) with a value (Item2). A null tuple or null key skips
      // the update, and an existing key is overwritten.
      if (command.ProjectLastOpenId?.Item1 != null)
      {
        if (data.ProjectLastOpenIds == null)
        {
          data.ProjectLastOpenIds = new Dictionary<string, string>();
        }
        if (data.ProjectLastOpenIds.ContainsKey(command.ProjectLastOpenId.Item1))
        {
          data.ProjectLastOpenIds[command.ProjectLastOpenId.Item1] = command.ProjectLastOpenId.Item2;
        }
        else
        {
          data.ProjectLastOpenIds.Add(command.ProjectLastOpenId.Item1, command.ProjectLastOpenId.Item2);
        }
      }
      if (!string.IsNullOrEmpty(command.LastSelectedOriginalRecordId))
      {
        data.LastSelectedOriginalRecordId = command.LastSelectedOriginalRecordId;
      }
      if (!string.IsNullOrEmpty(command.NearestSearchWord))
      {
        if (data.NearestSearchWords == null)
        {
          data.NearestSearchWords = new List<string>();
        }
        data.NearestSearchWords.Remove(command.NearestSearchWord);
        data.NearestSearchWords.Insert(0, command.NearestSearchWord);
        data.NearestSearchWords = data.NearestSearchWords.Take(10);
      }
      if (!string.IsNullOrEmpty(command.NearestReplaceWord))
      {
        if (data.NearestReplaceWords == null)
        {
          data.NearestReplaceWords = new List<string>();
        }
        data.NearestReplaceWords.Remove(command.NearestReplaceWord);
        data.NearestReplaceWords.Insert(0, command.NearestReplaceWord);
        data.NearestReplaceWords = data.NearestReplaceWords.Take(10);
      }
      if (!string.IsNullOrEmpty(command.NearestReplaceToWord))
      {
        if (data.NearestReplaceToWords == null)
        {
          data.NearestReplaceToWords = new List<string>();
        }
        data.NearestReplaceToWords.Remove(command.NearestReplaceToWord);
        data.NearestReplaceToWords.Insert(0, command.NearestReplaceToWord);
        data.NearestReplaceToWords = data.NearestReplaceToWords.Take(10);
      }
      // The info number code lists use the same move-to-front rule but are not cut to ten entries.
      if (!string.IsNullOrEmpty(command.NearestInfoNumberProjectTypeCode))
      {
        if (data.NearestInfoNumberProjectTypeCodes == null)
        {
          data.NearestInfoNumberProjectTypeCodes = new List<string>();
        }
        data.NearestInfoNumberProjectTypeCodes.Remove(command.NearestInfoNumberProjectTypeCode);
        data.NearestInfoNumberProjectTypeCodes.Insert(0, command.NearestInfoNumberProjectTypeCode);
      }
      if (!string.IsNullOrEmpty(command.NearestInfoNumberProjectCode))
      {
        if (data.NearestInfoNumberProjectCodes == null)
        {
          data.NearestInfoNumberProjectCodes = new List<string>();
        }
        data.NearestInfoNumberProjectCodes.Remove(command.NearestInfoNumberProjectCode);
        data.NearestInfoNumberProjectCodes.Insert(0, command.NearestInfoNumberProjectCode);
      }
      if (!string.IsNullOrEmpty(command.NearestInfoNumberCategoryCode))
      {
        if (data.NearestInfoNumberCategoryCodes == null)
        {
          data.NearestInfoNumberCategoryCodes = new List<string>();
        }
        data.NearestInfoNumberCategoryCodes.Remove(command.NearestInfoNumberCategoryCode);
        data.NearestInfoNumberCategoryCodes.Insert(0, command.NearestInfoNumberCategoryCode);
      }
      if (!string.IsNullOrEmpty(command.NearestInfoNumberCategorySecondCode))
      {
        if (data.NearestInfoNumberCategorySecondCodes == null)
        {
          data.NearestInfoNumberCategorySecondCodes = new List<string>();
        }
        data.NearestInfoNumberCategorySecondCodes.Remove(command.NearestInfoNumberCategorySecondCode);
        data.NearestInfoNumberCategorySecondCodes.Insert(0, command.NearestInfoNumberCategorySecondCode);
      }
      if (command.LastOpenPartCreateTabIndexOfFasAdd != null)
      {
        data.LastOpenPartCreateTabIndexOfFasAdd = command.LastOpenPartCreateTabIndexOfFasAdd.Value;
      }
      // 保存数据
      SaveCurrentAccount(data);
    }

    public void Handle(CheckIsEditorCommand command)
    {
      // Reads the flag from the user states filled by UpdateUserStateCommand; see GetIsEditor for
      // the matching rule.
      command.ReturnStatus = GetIsEditor();
    }

    public void Handle(CheckCanUploadLiCommand command)
    {
      command.ReturnStatus = GetCanUploadLi();
    }

    public void Handle(GetVipExpireDateTimeCommand command)
    {
      // Missing dog hardware leaves ReturnResult unset instead of throwing; Net logins or no login
      // skip the check.
      switch (_authenticationType)
      {
        case AuthenticationType.Dog1:
          if (!DogCore.Dog1Exists())
          {
            return;
          }
          break;
        case AuthenticationType.Dog2:
          if (!DogCore.Dog2Exists())
          {
            return;
          }
          break;
      }
      var vipExpireDateTimes = GetVipProvinceExpireDateTimes();
      // A province without a VIP entry also leaves ReturnResult unset. A present entry may hold
      // null, meaning no end date.
      if (vipExpireDateTimes.ContainsKey(command.ProvinceId))
      {
        command.ReturnResult = new GetVipExpireDateTimeCommand.ResultModel
        {
          VipExiredDateTime = vipExpireDateTimes[command.ProvinceId],
        };
      }
    }

    public void Handle(CheckHasMbViewPermissionCommand command)
    {
      // MbView permission has no hardware check and no unlimited case. An entry exists only for a
      // non-empty date, and permission holds while that date is not before the current time.
      var mbViewProvinceExpireDateTimes = GetMbViewProvinceExpireDateTimes();
      bool hasMbViewPermission;
      if (mbViewProvinceExpireDateTimes.ContainsKey(command.ProvinceId))
      {
        var mbViewProvinceExpireDateTime = mbViewProvinceExpireDateTimes[command.ProvinceId];
        hasMbViewPermission = mbViewProvinceExpireDateTime >= DateTime.Now;
      }
      else
      {
        hasMbViewPermission = false;
      }
      command.ReturnHasPermission = hasMbViewPermission;
    }

    public void Handle(CheckHasVipPermissionCommand command)
    {
      // Same hardware and expiry rules as MakeSureIsVipOrThrowExceptionCommand, but the outcome is
      // returned as a flag; a missing dog or a missing province entry gives false.
      switch (_authenticationType)
      {
        case AuthenticationType.Dog1:
          if (!DogCore.Dog1Exists())
          {
            command.ReturnHasPermission = false;
            return;
          }
          break;
        case AuthenticationType.Dog2:
          if (!DogCore.Dog2Exists())
          {
            command.ReturnHasPermission = false;
            return;
          }
          break;
      }
      var vipExpireDateTimes = GetVipProvinceExpireDateTimes();
      bool hasPermission;
      if (vipExpireDateTimes.ContainsKey(command.ProvinceId))
      {
        var vipExpiredDateTime = vipExpireDateTimes[command.ProvinceId];
        hasPermission = vipExpiredDateTime == null || vipExpiredDateTime.Value >= DateTime.Now;
      }
      else
      {
        hasPermission = false;
      }
      command.ReturnHasPermission = hasPermission;
    }

    #endregion

    #region 工具方法

    /// <summary>
    /// 获取数据
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    private UserHistoryDataInfo GetUserData(string filePath)
    {
      // Any failure reading or parsing the file is logged and swallowed, so callers always get a
      // record.
      try
      {
        string fileContent = null;
        // A missing file, empty content or JSON that deserializes to null all fall through to a
        // new empty record, whose lists and dictionary stay null until an append creates them.
        if (File.Exists(filePath))
        {
          fileContent = File.ReadAllText(filePath);
        }
        if (!string.IsNullOrEmpty(fileContent))
        {
          var data = JsonConvert.DeserializeObject<UserHistoryDataInfo>(fileContent);
          if (data != null)
          {
            return data;
          }
        }
      }
      catch (Exception ex)
      {
        _logFactory.Create<AppDataCommandHandlers>().Error(ex);
      }
      // 返回默认数据
      return new UserHistoryDataInfo();
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    /// <param name="data"></param>
    /// <param name="filePath"></param>
    private void SaveUserData(UserHistoryDataInfo data, string filePath)
    {
      // Serializing happens before the disk is touched, so a serialization error leaves the file
      // as it was.
      var dataString = JsonConvert.SerializeObject(data);
      // The directory is checked only when the file is absent, since an existing file implies that
      // its directory exists.
      if (!File.Exists(filePath))
      {
        string directoryPath = Path.GetDirectoryName(filePath);
        if (!Directory.Exists(directoryPath))
        {
          Directory.CreateDirectory(directoryPath);
        }
      }
      // WriteAllText replaces the whole file. Unlike in GetUserData, IO errors here are not caught
      // and reach the caller of AppendCurrentAccountHistoryCommand.
      File.WriteAllText(filePath, dataString, Encoding.UTF8);
    }

    /// <summary>
    /// 获取当前账号数据
    /// </summary>
    /// <returns></returns>
    private UserHistoryDataInfo GetCurrentAccountData()
    {
      // The file is read only on first use per handler instance. Later calls return the same
      // object, which appends change before saving it, so the cache and the file match as long as
      // each save succeeds.
      if (_userHistoryDataInfo == null)
      {
        var filePath = IOUtils.PathCombine(Configs.UserUnityDataFolder, @"Data\userHistory.json");
        _userHistoryDataInfo = GetUserData(filePath);
      }
      return _userHistoryDataInfo;
    }

    private void SaveCurrentAccount(UserHistoryDataInfo data)
    {
      // Uses the same path as GetCurrentAccountData, so both must change together.
      var filePath = IOUtils.PathCombine(Configs.UserUnityDataFolder, @"Data\userHistory.json");
      SaveUserData(data, filePath);
    }

    private bool GetIsEditor()
    {
      // The state must equal the string produced by true.ToString(), which is "True", with ordinal
      // comparison; any other value, such as lower-case "true", gives false.
      var isEditorStateValue = _userStates.GetValue(UserStateKeys.IsEditor);
      return (isEditorStateValue == true.ToString());
    }

    private bool GetCanUploadLi()
    {
      // Same string rule as GetIsEditor.
      var canUploadLiStateValue = _userStates.GetValue(UserStateKeys.CanUploadLi);
      return (canUploadLiStateValue == true.ToString());
    }

    private Dictionary<int, DateTime?> GetVipProvinceExpireDateTimes()
    {
      var result = new Dictionary<int, DateTime?>();
      // Only keys that UserStateKeys recognizes as VIP province expiry keys, and from which a
      // province ID can be parsed, are included; other states are ignored.
      foreach (var item in _userStates)
      {
        if (UserStateKeys.CheckIsVipProvinceExpireDateTimeKey(item.Key))
        {
          int provinceId;
          if (UserStateKeys.TryGetProvinceIdFromVipProvinceExpireDateTimeKey(item.Key, out provinceId))
          {
            DateTime? vipExpireDateTime;
            // Null or empty values become a null expiry, which callers read as VIP with no end
            // date.
            if (string.IsNullOrEmpty(item.Value))
            {
              vipExpireDateTime = null;
            }
            else
            {
              // DateTime.Parse uses the current culture and throws FormatException on an
              // unparsable value, and that exception escapes every handler calling this method.
              vipExpireDateTime = DateTime.Parse(item.Value);
            }
            result.Add(provinceId, vipExpireDateTime);
          }
        }
      }
      return result;
    }

    private Dictionary<int, DateTime> GetMbViewProvinceExpireDateTimes()
    {
      var result = new Dictionary<int, DateTime>();
      foreach (var item in _userStates)
      {
        // Same key filtering as GetVipProvinceExpireDateTimes, but using the MbView key helpers.
        if (UserStateKeys.CheckIsMbViewProvinceExpireDateTimeKey(item.Key))
        {
          int provinceId;
          if (UserStateKeys.TryGetProvinceIdFromMbViewProvinceExpireDateTimeKey(item.Key, out provinceId))
          {
            // Empty values are skipped, so such a province counts as having no MbView permission
            // rather than unlimited permission.
            if (!string.IsNullOrEmpty(item.Value))
            {
              var mbViewExpiredDateTime = DateTime.Parse(item.Value);
              result.Add(provinceId, mbViewExpiredDateTime);
            }
          }
        }
      }
      return result;
    }

    #endregion

    #region 字段

    // 命令发送器
    private ICommandSender _commandSender;
    // 广播器
    private IEventPublisher _eventPublisher;
    // 日志管理器
    private ILogFactory _logFactory;
    // 用户身份验证模式
    private AuthenticationType? _authenticationType;
    // 数据狗1信息
    private Dog1Info _dog1Info;
    // 数据狗2信息
    private Dog2Info _dog2Info;
    // 网络账号信息
    private NetInfo _netInfo;
    // 用户状态
    private Dictionary<string, string> _userStates = new Dictionary<string, string>();
    // 用户历史数据
    private UserHistoryDataInfo _userHistoryDataInfo;
    // 数据狗版本号为01的版本
    private const string Dog2Version1Code = "01";
    // 数据狗版本号为02的版本
    private const string Dog2Version2Code = "02";

    #endregion

    #region 内部数据结构

    /// <summary>
    /// 身份验证类型
    /// </summary>
    enum AuthenticationType
    {
      /// <summary>
      /// 网络验证
      /// </summary>
      Net,
      /// <summary>
      /// 数据狗1验证
      /// </summary>
      Dog1,
      /// <summary>
      /// 数据狗2验证
      /// </summary>
      Dog2,
    }
    /// <summary>
    /// 数据狗1的信息
    /// </summary>
    class Dog1Info
    {
      /// <summary>
      /// 登录账号
      /// </summary>
      public string LoginName { get; set; }
      /// <summary>
      /// 硬件编号
      /// </summary>
      public string HardwareId { get; set; }
    }
    /// <summary>
    /// 数据狗2的信息
    /// </summary>
    class Dog2Info
    {
      /// <summary>
      /// 数据狗编号
      /// </summary>
      public string DogNumber { get; set; }
      /// <summary>
      /// 硬件编号
      /// </summary>
      public string HardwareId { get; set; }
      /// <summary>
      /// API验签Key
      /// </summary>
      public string ApiSignKey { get; set; }
    }
    /// <summary>
    /// 网络账号信息
    /// </summary>
    class NetInfo
    {
      /// <summary>
      /// 登录账号
      /// </summary>
      public string LoginName { get; set; }
      /// <summary>
      /// 用户姓名
      /// </summary>
      public string UserName { get; set; }
    }
    /// <summary>
    /// 用户历史数据信息
    /// </summary>
    class UserHistoryDataInfo
    {
      /// <summary>
      /// 最近打开过的项目
      /// </summary>
      public List<string> NearestOpenProjects { get; set; }
      /// <summary>
      /// 工程ID和最后一次打开的记录ID的映射表
      /// </summary>
      public Dictionary<string, string> ProjectLastOpenIds { get; set; }
      /// <summary>
      /// 最近打开的工程模板ID
      /// </summary>
      public string LastOpenProjectExampleId { get; set; }
      /// <summary>
      /// 最近选中的原始记录ID
      /// </summary>
      public string LastSelectedOriginalRecordId { get; set; }
      /// <summary>
      /// 最近搜索词
      /// </summary>
      public List<string> NearestSearchWords { get; set; }
      /// <summary>
      /// 最近替换词
      /// </summary>
      public List<string> NearestReplaceWords { get; set; }
      /// <summary>
      /// 最近替换目标词
      /// </summary>
      public List<string> NearestReplaceToWords { get; set; }
      /// <summary>
      /// 最近工程信息编号取号工程类型编码
      /// </summary>
      public List<string> NearestInfoNumberProjectTypeCodes { get; set; }
      /// <summary>
      /// 最近工程信息编号取号工程编码
      /// </summary>
      public List<string> NearestInfoNumberProjectCodes { get; set; }
      /// <summary>
      /// 最近工程信息编号取号专业类别编码
      /// </summary>
      public List<string> NearestInfoNumberCategoryCodes { get; set; }
      /// <summary>
      /// 最近工程信息编号取号专业类别二级编码
      /// </summary>
      public List<string> NearestInfoNumberCategorySecondCodes { get; set; }
      /// <summary>
      /// 最后一次选中的工程构件参照添加界面的标签索引
      /// </summary>
      public int? LastOpenPartCreateTabIndexOfFasAdd { get; set; }
      /// <summary>
      /// 登录次数
      /// </summary>
      public int? LoginTimes { get; set; }
    }

    #endregion
  }
}
