using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;

namespace Infragistics.WebSample.Mvc
{
	/// <summary>The person the editors view edits; its annotations become validator rules.</summary>
	public class Person
	{
		/// <summary>
		/// Null, empty or whitespace-only fails Required, and more than 20 characters fails
		/// StringLength.
		/// </summary>
		[Required]
		[StringLength(20)]
		public string Name { get; set; }

		/// <summary>
		/// Both ends are allowed: 1 and 120 pass, 0 and 121 fail.
		/// </summary>
		[Range(1, 120)]
		public int Age { get; set; }
	}

	public class Product
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public decimal Price { get; set; }
	}

	public class Category
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public List<Category> Children { get; set; }
	}

	/// <summary>A typed view base for the views that show a <see cref="Person"/>.</summary>
	public class PersonView : ViewPage<Person>
	{
	}

	internal static class SampleData
	{
		public static IQueryable<Product> Products()
		{
			// IDs run 1 to 25 and the price is 1.5 per ID, so product 4 costs 6.0.
			return Enumerable.Range(1, 25).Select(i => new Product { ID = i, Name = "Product " + i, Price = i * 1.5m }).AsQueryable();
		}

		public static List<Category> Categories()
		{
			// Leaf categories leave Children null, not an empty list.
			return new List<Category>
			{
				new Category { ID = 1, Name = "Tools", Children = new List<Category>
				{
					new Category { ID = 11, Name = "Hammers", Children = new List<Category> { new Category { ID = 111, Name = "Claw" } } },
					new Category { ID = 12, Name = "Saws" }
				} },
				new Category { ID = 2, Name = "Garden" }
			};
		}
	}
}
