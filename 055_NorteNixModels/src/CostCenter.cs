/*
 * Plain data holder for a cost center: code, name, comment, flags for group, project and inactive,
 * a date range, parent and group ids, and a list of CostCenterMethod entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace NorteNix.Models
{
    public class CostCenter
    {
        public int id { get; set; }
        /// <summary>
        /// DataAnnotations validation requires a code of 1 to 16 characters and a name of 1 to 64.
        /// </summary>
        [Required]
        [StringLength(16, MinimumLength = 1)]
        public string code { get; set; }
        [Required]
        [StringLength(64, MinimumLength = 1)]
        public string name { get; set; }
        public string comment { get; set; }
        public bool isGroup { get; set; }
        public bool isProject { get; set; }
        public bool isInactive { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public int parentId { get; set; }
        public int groupId { get; set; }

        public List<CostCenterMethod> methods { get; set; }

        public CostCenter()
        {
            id = -1;
            isGroup = false;
            isProject = false;
            isInactive = false;
            // Both dates start at DateTime.MinValue and methods starts as an empty list, so a new
            // cost center has no dates set and no methods.
            startDate = endDate = DateTime.MinValue;
            methods = new List<CostCenterMethod>();
        }
    }
}
