/*
 * Holds one rule row made of a province, city and area, a surface name, a priority, a NoSendAdd
 * text, a delete status and a selection flag. It only stores values. Every string starts empty
 * rather than null, the numbers start at 0 and the flag at false, so a fresh instance can be read
 * without null checks.
 */
namespace Garroren.Model
{
    public class RulesInfo
    {
        private int id = 0;
        private string provinceName = string.Empty;
        private string cityName = string.Empty;
        private string areaName = string.Empty;
        private string surfacename = string.Empty;
        private int priority = 0;
        private string noSendAdd = string.Empty;
        private int deleteStatus = 0;
        /// <summary>
        /// IsSelected has no link to the other fields, and setting it changes nothing else here.
        /// </summary>
        private bool isSelected = false;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string ProvinceName
        {
            get { return provinceName; }
            set { provinceName = value; }
        }

        public string CityName
        {
            get { return cityName; }
            set { cityName = value; }
        }

        public string AreaName
        {
            get { return areaName; }
            set { areaName = value; }
        }

        public string SurfaceName
        {
            get { return surfacename; }
            set { surfacename = value; }
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public string NoSendAdd
        {
            get { return noSendAdd; }
            set { noSendAdd = value; }
        }

        public int DeleteStatus
        {
            get { return deleteStatus; }
            set { deleteStatus = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }
    }
}
