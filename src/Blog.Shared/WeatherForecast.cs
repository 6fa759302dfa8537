/*
 * Forecast entry with Fahrenheit derived from Celsius.
 */
using System;

namespace Blog.Shared
{
    public class WeatherForecast
    {
        public DateTime? Date { get; set; }

        public int? TemperatureC { get; set; }

        /// <summary>
        /// Null stays null; 20 gives 35.997, truncated to 35, plus 32 makes 67.
        /// </summary>
        public int? TemperatureF => 32 + (int?)(TemperatureC / 0.5556);

        public string Summary { get; set; }
    }
}
