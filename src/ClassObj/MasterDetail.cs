/*
 * Public-field bag of application-wide settings: shift and attendance defaults, licence and trial
 * data, backup options, memo subjects and texts, and photo and document locations.
 */
using System;
using System.Security.Principal;
using System.Management;

namespace eTimeMate_Library.ClassObj
{
  public class MasterDetail
    {
        public string IsAlphaNumericEmployeeCode;
        public int IsFixedShift;
        public int RestrictedHolidayLimit;
        /// <summary>
        /// Times, dates and durations here are strings, so their format is not checked by this
        /// class.
        /// </summary>
        public string ShiftBeginTime;
        public string ShiftEndTime;
        public int IsDeviceCodeSame;
        public string AttendanceYearStartOn;
        public string ExtraHourShiftExpires;
        public string PunchBeginDuration;
        public string TrialStartDate;
        public DateTime ExpiredDate;
        public string LiecenceKey;
        public string EncryptedLiecenceKey;
        public string Activationcode;
        public string Version;
        /// <summary>
        /// The licence flags start false, so a fresh instance reads as not valid and not within
        /// limits until something sets them.
        /// </summary>
        public bool IsTrialVersion = false;
        public bool IsValidLicenseKey = false;
        public bool IsValidEmployeeCount = false;
        public bool IsValidDeviceCount = false;
        public bool IsUsePushDataCollectorService = false;
        /// <summary>
        /// The counts are long and start at zero; nothing in this class compares them or derives
        /// the IsValid flags from them.
        /// </summary>
        public long LicensedDeviceCount = 0;
        public long LicensedEmployeeCount = 0;
        public long TotalEmployeeCount = 0;
        public long TotalDeviceCount = 0;
        /// <summary>
        /// IsAutoBackUp and IsAutoShift have no initializer, so they start at zero.
        /// </summary>
        public int IsAutoBackUp ;
        public string AutoBackuppath;
        public string BackupDays;
        public string LastBackUpDate;
        public string MinDiffBetweenTwoPunch;
        public int IsAutoShift;
        public string MemoAbsentSubject;
        public string MemoLateEarlySubject;
        public string MemoMissedPunchSubject;
        public string MemoSignature;
        public string MemoAbsentText;
        public string MemoLateEarlyText;
        public string MemoMissedPunchText;
        public string EmployeePhotoPath;
        public string MemoHalfDayForLateEarlySubject;
        public string MemoHalfDayForLateEarlyText;
        public string EmployeePhotoRepository;
        public string EmployeeDocumentRepository;
        
    }
}
