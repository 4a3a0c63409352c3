/*
 * Tests adding, editing, duplicate checks and guarded deletes for job titles, vacancies and
 * candidates; customers and projects; trainings and employee trainings; canteen items and timings;
 * and holidays. Records are Hashtables from small helpers, saved through each manager's AddorEdit
 * method: an empty condition adds and "Key=<id>" edits. New ids are read as the newest rows, and
 * older ones are found as id - 1. Deletes go child before parent, since a parent with children is
 * refused.
 */
using System.Collections;
using eTimeMate_Library.Data_Access_Layler;
using Xunit;

namespace eTimeMate_Library.Tests
{
    public class RecruitmentAndFacilitiesTests
    {
        public RecruitmentAndFacilitiesTests() { BlankDatabase.Create(); }

        /// <summary>
        /// Id 0 asks for an add; positions "2" and active "True" read back as 2 and 1.
        /// </summary>
        static Hashtable Vacancy(string name, int jobTitleId)
        {
            return new Hashtable { { "VacancyId", 0 }, { "VacancyName", name }, { "JobTitleId", jobTitleId }, { "HiringManagerId", 1 }, { "NumberOfPosition", "2" }, { "Description", "" }, { "IsActive", "True" } };
        }

        /// <summary>
        /// A candidate for the vacancy, applied on 2024-03-04.
        /// </summary>
        static Hashtable Candidate(string name, int vacancyId)
        {
            return new Hashtable { { "CandidateId", 0 }, { "VacancyId", vacancyId }, { "CandidateStatus", "Applied" }, { "CandidateName", name }, { "Address", "2 High Street" }, { "City", "Leeds" }, { "State", "Yorkshire" }, { "ZipCode", "LS1" }, { "Country", "UK" }, { "MobileNumber", "0700" }, { "eMail", "c@example.com" }, { "Keywords", "" }, { "Comment", "" }, { "DateOfApplication", "2024-03-04" }, { "MaritialStatus", "Single" } };
        }

        [Fact]
        public void JobTitlesVacanciesAndCandidates()
        {
            var jobTitles = new JobTitleManagement();
            Assert.Equal("JobTitle Added Successfully.", jobTitles.AddorEditJobTitle(new Hashtable { { "JobTitleId", 0 }, { "JobTitleName", "Clerk" }, { "Description", "Office" } }, ""));
            Assert.Equal("JobTitle Added Successfully.", jobTitles.AddorEditJobTitle(new Hashtable { { "JobTitleId", 0 }, { "JobTitleName", "Driver" }, { "Description", "" } }, ""));
            // Driver is the newer title and is renamed below.
            int driver = TestData.LastId("JobTitles", "JobTitleId");
            Assert.Equal("JobTitle Updated Successfully.", jobTitles.AddorEditJobTitle(new Hashtable { { "JobTitleId", driver }, { "JobTitleName", "Chauffeur" }, { "Description", "Cars" } }, "JobTitleId=" + driver));
            Assert.Equal("Chauffeur", jobTitles.GetJobTitleDetails(driver).JobTitleName);
            // Adding a name already held is refused.
            Assert.Equal("JobTitle Name is already exists", jobTitles.AddorEditJobTitle(new Hashtable { { "JobTitleId", 0 }, { "JobTitleName", "Clerk" }, { "Description", "" } }, ""));

            var vacancies = new VacancyManagement();
            Assert.Equal("Vacancy Added Successfully.", vacancies.AddorEditVacancy(Vacancy("Night driver", driver), ""));
            Assert.Equal("Vacancy Added Successfully.", vacancies.AddorEditVacancy(Vacancy("Day driver", driver), ""));
            // Day driver is the newer vacancy; Night driver is day - 1, which the deletes rely on.
            int day = TestData.LastId("Vacancies", "VacancyId");
            Hashtable edit = Vacancy("Relief driver", driver);
            edit["VacancyId"] = day;
            Assert.Equal("Vacancy Updated Successfully.", vacancies.AddorEditVacancy(edit, "VacancyId=" + day));
            var vacancy = vacancies.GetVacancyDetails(day);
            Assert.Equal("Relief driver", vacancy.VacancyName);
            Assert.Equal(2, vacancy.NumberOfPosition);
            Assert.Equal(1, vacancy.IsActive);
            Hashtable notNumeric = Vacancy("Porter", driver);
            notNumeric["NumberOfPosition"] = "two";
            // A non-numeric position count is refused.
            Assert.Equal("Please enter the NumberOfPosition as numric value.", vacancies.AddorEditVacancy(notNumeric, ""));
            // The title still has vacancies.
            Assert.Equal("Vacancies exists in this JobTitle, You can not delete", jobTitles.DeleteJobTitle(driver));

            var candidates = new CandidateManagement();
            Assert.Equal("Candidate Added Successfully.", candidates.AddorEditCandidate(Candidate("Ann", day), ""));
            Assert.Equal("Candidate Added Successfully.", candidates.AddorEditCandidate(Candidate("Bob", day), ""));
            // Ann's id is bob - 1.
            int bob = TestData.LastId("Candidates", "CandidateId");
            Hashtable bobEdit = Candidate("Robert", day);
            bobEdit["CandidateId"] = bob;
            Assert.Equal("Candidate Updated Successfully.", candidates.AddorEditCandidate(bobEdit, "CandidateId=" + bob));
            Assert.Equal("Robert", candidates.GetCandidateDetails(bob).CandidateName);
            // Given as 2024-03-04, the date reads back starting "03/04/2024".
            Assert.StartsWith("03/04/2024", candidates.GetCandidateDetails(bob).DateOfApplication);
            Hashtable noCity = Candidate("Cy", day);
            noCity["City"] = "";
            // An empty City is refused.
            Assert.Equal("Please enter the City.", candidates.AddorEditCandidate(noCity, ""));
            // The vacancy still has candidates.
            Assert.Equal("Candidates exists in this Vacancy, You can not delete", vacancies.DeleteVacancy(day));
            // Candidates go first, then both vacancies, and last the title with nothing left under
            // it.
            Assert.Equal("Candidate Deleted Successfully.", candidates.DeleteCandidate(bob));
            Assert.Equal("Candidate Deleted Successfully.", candidates.DeleteCandidate(bob - 1));
            Assert.Equal("Vacancy Deleted Successfully.", vacancies.DeleteVacancy(day));
            Assert.Equal("Vacancy Deleted Successfully.", vacancies.DeleteVacancy(day - 1));
            Assert.Equal("JobTitle Deleted Successfully.", jobTitles.DeleteJobTitle(driver));
        }

        [Fact]
        public void CustomersAndProjects()
        {
            var customers = new CustomerManagement();
            Assert.Equal("Customer Added Successfully.", customers.AddorEditCustomer(new Hashtable { { "CustomerId", 0 }, { "CustomerName", "Contoso" }, { "Description", "" } }, ""));
            Assert.Equal("Customer Added Successfully.", customers.AddorEditCustomer(new Hashtable { { "CustomerId", 0 }, { "CustomerName", "Fabrikam" }, { "Description", "" } }, ""));
            // The second customer holds both projects below.
            int fabrikam = TestData.LastId("Customers", "CustomerId");
            Assert.Equal("Customer Updated Successfully.", customers.AddorEditCustomer(new Hashtable { { "CustomerId", fabrikam }, { "CustomerName", "Fabrikam Inc" }, { "Description", "Paint" } }, "CustomerId=" + fabrikam));
            Assert.Equal("Paint", customers.GetCustomerDetails(fabrikam).Description);
            // A name already held is refused even with no CustomerId in the record.
            Assert.Equal("Customer Name is already exists", customers.AddorEditCustomer(new Hashtable { { "CustomerName", "Contoso" }, { "Description", "" } }, ""));

            var projects = new ProjectManagement();
            Assert.Equal("Project Added Successfully.", projects.AddorEditProject(new Hashtable { { "ProjectId", 0 }, { "CustomerId", fabrikam }, { "ProjectName", "Warehouse" }, { "ProjectAdminId", 1 }, { "Description", "" } }, ""));
            Assert.Equal("Project Added Successfully.", projects.AddorEditProject(new Hashtable { { "ProjectId", 0 }, { "CustomerId", fabrikam }, { "ProjectName", "Office" }, { "ProjectAdminId", 1 }, { "Description", "" } }, ""));
            // Office is the newer project; Warehouse is office - 1.
            int office = TestData.LastId("Projects", "ProjectId");
            Assert.Equal("Project Updated Successfully.", projects.AddorEditProject(new Hashtable { { "ProjectId", office }, { "CustomerId", fabrikam }, { "ProjectName", "Head office" }, { "ProjectAdminId", 1 }, { "Description", "Fit-out" } }, "ProjectId=" + office));
            Assert.Equal("Head office", projects.GetProjectDetails(office).ProjectName);
            // Names are unique per customer: Warehouse again under the same customer is refused.
            Assert.Equal("Project Name is already exists for this Customer", projects.AddorEditProject(new Hashtable { { "ProjectId", 0 }, { "CustomerId", fabrikam }, { "ProjectName", "Warehouse" } }, ""));
            // Refused while projects exist; it succeeds once both are deleted.
            Assert.Equal("Customer Projects exixts, You can not delete", customers.DeleteCustomer(fabrikam));
            Assert.Equal("Project Deleted Successfully.", projects.DeleteProject(office));
            Assert.Equal("Project Deleted Successfully.", projects.DeleteProject(office - 1));
            Assert.Equal("Customer Deleted Successfully.", customers.DeleteCustomer(fabrikam));
        }

        static Hashtable Training(string course, string date)
        {
            // Company 1, coordinator 1, 10:00 in Room 1; course name and date are what the
            // duplicate check compares.
            return new Hashtable { { "TrainingId", 0 }, { "CourseName", course }, { "CompanyId", 1 }, { "DateSchedule", date }, { "CoordinatorId", 1 }, { "Status", "Planned" }, { "TrainingTime", "10:00" }, { "Location", "Room 1" }, { "Description", "" } };
        }

        [Fact]
        public void TrainingsAndEmployeeTrainings()
        {
            var trainings = new TrainingManagement();
            Assert.Equal("Training Saved Successfully.", trainings.AddorEditTraining(Training("First aid", "2024-05-06"), ""));
            Assert.Equal("Training Saved Successfully.", trainings.AddorEditTraining(Training("Fire safety", "2024-05-07"), ""));
            int fire = TestData.LastId("Training", "TrainingId");
            Hashtable edit = Training("Fire drill", "2024-05-08");
            edit["TrainingId"] = fire;
            Assert.Equal("Training Saved Successfully.", trainings.AddorEditTraining(edit, "TrainingId=" + fire));
            Assert.Equal("Fire drill", trainings.GetTrainingDetails(fire).CourseName);
            // The same course on the same day is a duplicate; on another day it is not.
            Assert.Equal("Training Name is already exists on the Schedule Date.", trainings.AddorEditTraining(Training("First aid", "2024-05-06"), ""));
            Assert.Equal("Training Saved Successfully.", trainings.AddorEditTraining(Training("First aid", "2024-06-06"), ""));
            // An empty Location is refused; three keys are enough to reach that message.
            Assert.Equal("Please enter the Training Location.", trainings.AddorEditTraining(new Hashtable { { "CourseName", "X" }, { "TrainingTime", "1" }, { "Location", "" } }, ""));

            // Employee 1 on the renamed fire course.
            Assert.Equal("Training Assigned Successfully.", trainings.AddorEditEmployeeTraining(new Hashtable { { "EmployeeTrainingId", 0 }, { "TrainingId", fire }, { "EmployeeId", 1 }, { "Status", "Assigned" } }, ""));
            int assigned = TestData.LastId("EmployeeTraining", "EmployeeTrainingId");
            // The edit carries only the status, with the id in the condition, and returns the
            // add's message.
            Assert.Equal("Training Assigned Successfully.", trainings.AddorEditEmployeeTraining(new Hashtable { { "EmployeeTrainingId", assigned }, { "Status", "Done" } }, "EmployeeTrainingId=" + assigned));
            // Any manager's eTime_ExecuteScalar runs the raw query.
            Assert.Equal("Done", new CompanyManagement().eTime_ExecuteScalar("select Status from EmployeeTraining where EmployeeTrainingId=" + assigned));
            Assert.Equal("Training Deleted Successfully.", trainings.DeleteTraining(fire));
            // Deleting the training also removed its employee assignment.
            Assert.Equal(0, new CompanyManagement().eTime_ExecuteScalar("select count(*) from EmployeeTraining"));
        }

        [Fact]
        public void CanteenItemsAndTimings()
        {
            var canteen = new CanteenManagement();
            // Breakfast (BF) and Lunch (LU), each with an employee and an employer share.
            Assert.Equal("Canteen Item  Added Successfully.", canteen.AddorEditCanteenItem(new Hashtable { { "StatusId", 0 }, { "StatusCode", "BF" }, { "StatusName", "Breakfast" }, { "EmployeeContribution", 10 }, { "EmployeerContribution", 20 }, { "Description", "" } }, ""));
            Assert.Equal("Canteen Item  Added Successfully.", canteen.AddorEditCanteenItem(new Hashtable { { "StatusId", 0 }, { "StatusCode", "LU" }, { "StatusName", "Lunch" }, { "EmployeeContribution", 15 }, { "EmployeerContribution", 30 }, { "Description", "" } }, ""));
            int lunch = TestData.LastId("Canteen_Item", "StatusId");
            Assert.Equal("Canteen Item Updated Successfully.", canteen.AddorEditCanteenItem(new Hashtable { { "StatusId", lunch }, { "StatusCode", "LU" }, { "StatusName", "Lunch" }, { "EmployeeContribution", 12 }, { "EmployeerContribution", 30 }, { "Description", "Hot" } }, "StatusId=" + lunch));
            Assert.Equal(12, canteen.GetCanteenItemDetails(lunch).EmployeeContribution);
            // The new code L2 does not help: the name Lunch is held, so the item is refused.
            Assert.Equal("Category Item is already exists", canteen.AddorEditCanteenItem(new Hashtable { { "StatusId", 0 }, { "StatusCode", "L2" }, { "StatusName", "Lunch" } }, ""));

            // An add with key 0 writes the row under a new id.
            Assert.Equal("Canteen Timing  Added Successfully.", canteen.AddorEditCanteenTiming(new Hashtable { { "CanteemTimingId", 0 }, { "StatusId", lunch }, { "CanteenTimingName", "Lunch hour" }, { "CanteenTimingShortName", "LH" }, { "BeginTime", "12:00" }, { "EndTime", "14:00" } }, ""));
            // Morning belongs to Breakfast, lunch - 1.
            Assert.Equal("Canteen Timing  Added Successfully.", canteen.AddorEditCanteenTiming(new Hashtable { { "CanteemTimingId", 0 }, { "StatusId", lunch - 1 }, { "CanteenTimingName", "Morning" }, { "CanteenTimingShortName", "MO" }, { "BeginTime", "07:00" }, { "EndTime", "09:00" } }, ""));
            // Lunch hour is morning - 1.
            int morning = TestData.LastId("CanteenTimings", "CanteemTimingId");
            Assert.Equal("Canteen Timing Updated Successfully.", canteen.AddorEditCanteenTiming(new Hashtable { { "CanteemTimingId", morning }, { "StatusId", lunch - 1 }, { "CanteenTimingName", "Early" }, { "CanteenTimingShortName", "MO" }, { "BeginTime", "06:30" }, { "EndTime", "09:00" } }, "CanteemTimingId=" + morning));
            Assert.Equal("06:30", canteen.GetCanteenTimingDetails(morning).BeginTime);
            // Noon is a new name, but the short name LH belongs to Lunch hour, and the record is
            // refused.
            Assert.Equal("Canteen Timing Name is already exists", canteen.AddorEditCanteenTiming(new Hashtable { { "CanteemTimingId", 0 }, { "CanteenTimingName", "Noon" }, { "CanteenTimingShortName", "LH" }, { "BeginTime", "1" }, { "EndTime", "2" } }, ""));
            // Lunch still has Lunch hour.
            Assert.Equal("Canteen Timing exists in this Canteen Item, You can not delete.", canteen.DeleteCanteenItem(lunch));
            // Removing Lunch hour (morning - 1) frees the Lunch item.
            Assert.Equal("Canteen Timing Deleted Successfully.", canteen.DeleteCanteenTiming(morning - 1));
            Assert.Equal("Canteen Item Deleted Successfully.", canteen.DeleteCanteenItem(lunch));
            // An item saved without contributions reads them as 0.
            canteen.AddorEditCanteenItem(new Hashtable { { "StatusId", 0 }, { "StatusCode", "SN" }, { "StatusName", "Snack" } }, "");
            Assert.Equal(0, canteen.GetCanteenItemDetails(TestData.LastId("Canteen_Item", "StatusId")).EmployeeContribution);
        }

        public static Hashtable Holiday(string name, string date, int companyId, string type = "Mandatory")
        {
            // One company's holiday on a yyyy-MM-dd date, Mandatory unless another type is passed;
            // public so the multi-shift tests can add a second company's holiday.
            return new Hashtable { { "HolidayId", 0 }, { "CompanyId", companyId }, { "HolidayName", name }, { "HolidayDate", date }, { "HolidayType", type }, { "Description", "" }, { "RecordStatus", 1 } };
        }

        [Fact]
        public void HolidaysAndRestrictedHolidays()
        {
            var holidays = new HolidayManagement();
            Assert.Equal("Holiday Added Successfully.", holidays.AddorEditHoliday(Holiday("New Year", "2024-01-01", 1), ""));
            Assert.Equal("Holiday Added Successfully.", holidays.AddorEditHoliday(Holiday("Harvest", "2024-09-16", 1, "Restricted"), ""));
            // Harvest is the newer holiday; New Year is harvest - 1.
            int harvest = TestData.LastId("Holidays", "HolidayId");
            Hashtable edit = Holiday("Harvest festival", "2024-09-17", 1, "Restricted");
            edit["HolidayId"] = harvest;
            Assert.Equal("Holiday Updated Successfully.", holidays.AddorEditHoliday(edit, "HolidayId=" + harvest));
            Assert.Equal("Harvest festival", holidays.GetHolidayDetails(harvest).HolidayName);
            // Found on its edited date.
            Assert.Equal("Harvest festival", holidays.GetHolidayDetailsByHolidayDate("2024-09-17").HolidayName);
            // "01/01/2024" finds the same day as 2024-01-01.
            Assert.Equal("New Year", holidays.GetHolidayDetailsByHolidayDate("01/01/2024").HolidayName);

            // The same name for the same company is refused.
            Assert.Equal("Holiday Name is already exists for this company.", holidays.AddorEditHoliday(Holiday("New Year", "2024-01-01", 1), ""));
            // A company-wide holiday (company 0) holds the date for every company.
            Assert.Equal("Holiday Added Successfully.", holidays.AddorEditHoliday(Holiday("Founders", "2024-07-01", 0), ""));
            // 1 July is already held by the company-0 holiday.
            Assert.Equal("Holiday is already exists on this date for this company.", holidays.AddorEditHoliday(Holiday("Picnic", "2024-07-01", 1), ""));

            // A restricted holiday that an employee has taken (leave type 1) stays.
            new CompanyManagement().eTime_ExecuteNonQuery("insert into EmployeeLeaveEntries(EmployeeId,LeaveTypeId,LeaveDate,ToDate,LeaveDuration,LeaveStatus) values(1,1,#2024-09-17#,#2024-09-17#,1,'1.00')");
            // The raw insert gave employee 1 a type-1 entry on 17 September, the edited Harvest
            // date. Delete takes the type and date as well as the id.
            Assert.Equal("Employee Restricted Holiday is exists for this Restricted Holiday, You cannot delete", holidays.DeleteHoliday(harvest, "Restricted", "2024-09-17"));
            // A mandatory holiday with no such entry is deleted.
            Assert.Equal("Holiday Deleted Successfully.", holidays.DeleteHoliday(harvest - 1, "Mandatory", "2024-01-01"));
            Assert.Equal("Holiday Added Successfully.", holidays.AddorEditHoliday(Holiday("New Year", "2024-01-01", 1), ""));
            // After deleting and re-adding New Year, the date lookup returns the new row's id.
            Assert.Equal(TestData.LastId("Holidays", "HolidayId"), holidays.GetHolidayDetailsByHolidayDate("2024-01-01").HolidayId);
        }
    }
}
